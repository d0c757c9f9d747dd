/*
 * Animation kinds; results files store each as lowercase text, and unrecognised text maps to
 * Unknown.
 */
using JetBrains.Annotations;
using MineSched.Util.Localization;

namespace MineSched.Results3D {
    [NonLocalised]
    public enum AnimationTypeEnum {
        Unknown = 0,
        Filling = 1,
        Mining = 2,
        Development = 3,
        Activity = 4
    }
}
