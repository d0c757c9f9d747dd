/*
 * Marker object the reader emits when the archive's version is newer.
 */
namespace MineSched.Results3D.IO {
    public sealed class VersionMismatch : AnimationObject {
        public VersionMismatch()
            : base(null) {
        }
    }
}
