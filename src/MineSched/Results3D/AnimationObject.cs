/*
 * Base for animation items; a null tag becomes an empty tag, so Tag is never null.
 */
using JetBrains.Annotations;

namespace MineSched.Results3D {
    public class AnimationObject {
        public AnimationObject([CanBeNull] AnimationTag tag) {
            Tag = tag ?? new AnimationTag();
        }

        public readonly AnimationTag Tag;
    }
}
