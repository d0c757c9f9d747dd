namespace MineSched.Graphics3DEyeshot
{
    using System.Drawing;

    using devDept.Eyeshot.Labels;
    using devDept.Geometry;

    internal class MineSchedImageOnlyLabel : ImageOnly
    {
        public MineSchedImageOnlyLabel(Point3D p, Bitmap bitmap, int hotspotX, int hotspotY)
            : base(p, bitmap, hotspotX, hotspotY)
        {
        }

        public override void Dispose()
        {
            // Swaps in a one-pixel bitmap before base disposal, so the label no longer refers to
            // the bitmap it was built with.
            this.Image = new Bitmap(1, 1);
            base.Dispose();
        }
    }
}
