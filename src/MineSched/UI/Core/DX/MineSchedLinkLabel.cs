/*
 * Makes a label look like a hyperlink: a hand cursor and a fore color that switches between
 * NormalColor and HighlightColor as the mouse enters and leaves. The colors are static fields, so
 * changing them affects labels from their next construction or mouse event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace MineSched.UI.Core.DX
{
    public sealed class MineSchedLinkLabel : DevExpress.XtraEditors.LabelControl
    {
        /// <summary>
        /// Color.FromArgb(int) reads the top byte as alpha, which is 0 for these literals. The
        /// outer call sets alpha to 255 so the colors are opaque.
        /// </summary>
        public static Color HighlightColor = Color.FromArgb(255, Color.FromArgb(0x3399FF));
        public static Color NormalColor = Color.FromArgb(255, Color.FromArgb(0x66CC));

        public MineSchedLinkLabel()
        {
            this.ForeColor = MineSchedLinkLabel.NormalColor;
            this.Cursor = Cursors.Hand;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.ForeColor = MineSchedLinkLabel.HighlightColor;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.ForeColor = MineSchedLinkLabel.NormalColor;
        }
    }
}
