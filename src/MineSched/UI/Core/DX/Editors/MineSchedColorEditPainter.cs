/*
 * Paints the editor's text area as a solid swatch of its Color value. When there is no view info,
 * no value, or a value that is not a Color, it falls back to the base text drawing.
 */
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace MineSched.UI.Core.DX.Editors
{
    public class MineSchedColorEditPainter : ButtonEditPainter
    {
        public MineSchedColorEditPainter() { }

        protected override void DrawText(ControlGraphicsInfoArgs info)
        {
            var textItem = info.ViewInfo as MineSchedColorEditViewInfo;
            bool defaultDrawText = false;
            if (textItem != null && textItem.EditValue != null)
            {
                var value = textItem.EditValue as Color?;
                if (value != null)
                {
                    // The swatch is inset by one pixel at the top, bottom and right. For example,
                    // a content rect at (0,0) of size 100x20 becomes (0,1) of size 99x18.
                    var rect = textItem.ContentRect;
                    rect.X += 0;
                    rect.Width -= 1;
                    rect.Y += 1;
                    rect.Height -= 2;
                    using (var brush = new SolidBrush(value.Value))
                    {
                        info.Graphics.FillRectangle(brush, rect);
                        // Despite its name, this flag is true once the swatch has been painted,
                        // and that is what skips the base text drawing.
                        defaultDrawText = true;
                    }
                }
            }
            if (!defaultDrawText)
            {
                base.DrawText(info);
            }
        }
    }
}
