/*
 * Holds a tag's text lines, which may include null entries; assigning null to Text stores an empty
 * array instead.
 */
using JetBrains.Annotations;

namespace MineSched.Results3D {
    public sealed class AnimationTag {
        [NotNull, ItemCanBeNull]
        private string[] text = new string[0];

		public AnimationTag([NotNull, ItemCanBeNull] params string[] text) {
			Text = text;
		}

		[NotNull, ItemCanBeNull]
		public string[] Text {
            get { return text; }
            set { text = value ?? new string[0]; }
        }
    }
}
