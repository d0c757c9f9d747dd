/*
 * Lists the mesh visibility modes and converts each to and from the text in a results archive's
 * overridevisibility element. WriteVisibility and LoadVisibility use the same five strings, so any
 * defined value round-trips, and the null from LoadVisibility means no override.
 */
using System.Xml.Linq;
using JetBrains.Annotations;
using MineSched.Util.Localization;

namespace MineSched.Results3D {
    [NonLocalised]
    public enum VisibilityEnum {
        None,
        NewPiecesAreAdded,
        NewPiecesAreRemoved,
        VisibleAtStartWithNewPiecesAdded,
        VisibleAtStartWithNewPiecesOnSinglePeriod
    }

    public static class VisibilityEnumHelper {
        [CanBeNull]
        public static string WriteVisibility(VisibilityEnum visibility) {
            switch (visibility) {
                case VisibilityEnum.NewPiecesAreAdded:
                    return "added";
                case VisibilityEnum.NewPiecesAreRemoved:
                    return "removed";
                case VisibilityEnum.VisibleAtStartWithNewPiecesOnSinglePeriod:
                    return "single and at start";
                case VisibilityEnum.VisibleAtStartWithNewPiecesAdded:
                    return "added and at start";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive; a missing element or unknown text, e.g. "Added",
        /// gives null rather than None.
        /// </summary>
        public static VisibilityEnum? LoadVisibility([CanBeNull, ItemCanBeNull] XElement x) {
            if (x == null) {
                return null;
            }
            var text = (string)x;
            switch (text) {
                case "added":
                    return VisibilityEnum.NewPiecesAreAdded;
                case "removed":
                    return VisibilityEnum.NewPiecesAreRemoved;
                case "single and at start":
                    return VisibilityEnum.VisibleAtStartWithNewPiecesOnSinglePeriod;
                case "added and at start":
                    return VisibilityEnum.VisibleAtStartWithNewPiecesAdded;
                case "none":
                    return VisibilityEnum.None;
            }
            return null;
        }
    }
}
