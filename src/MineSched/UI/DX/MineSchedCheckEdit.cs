/*
 * Changes a check edit so that, in the Standard check style, a mouse press toggles it only when it
 * lands on the check glyph. Presses on the caption are ignored. Every other check style keeps the
 * base behaviour.
 */
using System;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using System.Windows.Forms;
using System.ComponentModel;

namespace MineSched.UI.DX
{
    public class MineSchedCheckEdit : CheckEdit
    {
        [DefaultValue(false)]
        public bool AllowTranslatingOfRightHandCaption { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.Properties.CheckStyle == DevExpress.XtraEditors.Controls.CheckStyles.Standard)
            {

                CheckEditViewInfo vi = (CheckEditViewInfo)(this.GetViewInfo());
                Rectangle cbs = vi.CheckInfo.GlyphRect;
                Rectangle caption = new Rectangle(new Point(0, 0), this.Size);
                // A press outside the glyph never reaches the base handler, so clicking the
                // caption text does not toggle the box.
                if (cbs.Contains(e.Location))
                {
                    base.OnMouseDown(e);
                }
            }
            else
            {
                base.OnMouseDown(e);
            }

        }
    }
}
