/*
 * An Eyeshot block reference whose transformation is a translation by Position minus Datum
 * combined with a uniform ScaleFactor scale; each constructor only passes its arguments to the
 * base class. Setting Position or ScaleFactor rebuilds the transformation at once, but setting
 * Datum does not, so Datum must be set first. With AutoVisibility on, a scale of zero or less
 * hides the block.
 */
using d = devDept.Geometry;

namespace MineSched.Graphics3DEyeshot
{
    class MineSchedBlockReference : devDept.Eyeshot.Entities.BlockReference
    {
        Maths.Vector3 position;
        double scaleFactor = 1;

        public MineSchedBlockReference(double x, double y, double z, string blockName, double sx, double sy, double sz, double rotationAngleInRadians)
            : base(x, y, z, blockName, sx, sy, sz, rotationAngleInRadians)
        {}

        public MineSchedBlockReference(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {}

        protected MineSchedBlockReference(devDept.Eyeshot.Entities.BlockReference another)
            : base(another)
        {}

        public MineSchedBlockReference(d.Point3D insPoint, string blockName, double sx, double sy, double sz, double rotationAngleInRadians)
            : base(insPoint, blockName, sx, sy, sz, rotationAngleInRadians)
        {}

        public MineSchedBlockReference(d.Transformation t, string blockName)
            : base(t, blockName)
        {}

        public bool AutoVisibility { get; set; }
        public Maths.Vector3 Datum { get; set; }
        public Maths.Vector3 Position { get { return position; } set { position = value; UpdateTransform(); } }

        public double ScaleFactor { get { return scaleFactor; } set { scaleFactor = value; UpdateTransform(); } }

        private void UpdateTransform()
        {
            // For example, Position (1000, 500, 20) with Datum (1000, 0, 0) and scale 2 gives a
            // translation of (0, 500, 20) combined with a uniform scale of 2.
            var translationVector = Position - Datum;
            var transform = (d.Transformation)new d.Translation(translationVector.X, translationVector.Y, translationVector.Z) * (d.Transformation)new d.Scale(scaleFactor);
            Transformation = transform;
            if (AutoVisibility)
            {
                // Visible is written only when AutoVisibility is on; otherwise it keeps whatever
                // value it had.
                Visible = scaleFactor > 0;
            }
            RegenMode = devDept.Eyeshot.Entities.regenType.RegenOnly;
        }

    }
}
