/*
 * Supplies default appearances for grid rows, cells and empty grid areas. Every property builds a
 * new AppearanceObjectEx on each read. A caller can therefore change the returned object without
 * affecting other callers or later reads.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using DevExpress.Utils;

using MineSched.UI.Properties;

namespace MineSched.UI.DX.Grids
{
    public static class MineSchedGridConstants
    {
        public static AppearanceObjectEx DefaultActiveRowAppearance
        {
            get
            {
                // No colours are set, so active rows keep the grid's own appearance.
                return new AppearanceObjectEx();
            }
        }

        public static AppearanceObjectEx DefaultInactiveRowAppearance
        {
            get
            {
                // Gray text on a light gray background marks inactive rows.
                AppearanceObjectEx inactiveRowAppearance = new AppearanceObjectEx();
                inactiveRowAppearance.ForeColor = Color.Gray;
                inactiveRowAppearance.BackColor = Color.FromArgb(224, 224, 224);
                return inactiveRowAppearance;
            }
        }

        public static AppearanceObjectEx DefaultSelectedRowAppearance
        {
            get
            {
                AppearanceObjectEx defaultSelectedRowAppearanceColour = new AppearanceObjectEx();
                // Selected rows get a light blue background; a hidden selection uses the slightly
                // darker LightSteelBlue set in the next property.
                defaultSelectedRowAppearanceColour.BackColor = Color.LightBlue;
                return defaultSelectedRowAppearanceColour;
            }
        }

        public static AppearanceObjectEx DefaultHiddenSelectedRowAppearance
        {
            get
            {
                AppearanceObjectEx defaultHiddenSelectedRowAppearance = new AppearanceObjectEx();
                defaultHiddenSelectedRowAppearance.BackColor = Color.LightSteelBlue;
                return defaultHiddenSelectedRowAppearance;
            }
        }

        public static AppearanceObjectEx DefaultCellValueDefaultAppearance
        {
            get
            {
                AppearanceObjectEx appearance = new AppearanceObjectEx();
                // Only the text colour is set; the background is left to the grid.
                appearance.ForeColor = Color.FromArgb(135, 155, 245);
                return appearance;
            }
        }

        public static AppearanceObjectEx DefaultEmptyGridAppearanceOffice2003Blue
        {
            get
            {
                AppearanceObjectEx appObj = new AppearanceObjectEx();
                appObj.BackColor = Color.White;
                appObj.BackColor2 = Color.FromArgb(200, 229, 255);
                // BackColor and BackColor2 form a diagonal gradient, here from white to pale blue;
                // UseBackColor must be true for these colours to be applied instead of the
                // defaults.
                appObj.GradientMode = LinearGradientMode.ForwardDiagonal;
                appObj.Options.UseBackColor = true;
                return appObj;
            }
        }

        public static AppearanceObjectEx DefaultEmptyGridAppearanceSilver
        {
            get
            {
                AppearanceObjectEx appearance = new AppearanceObjectEx();
                appearance.BackColor = Color.LightGray;
                appearance.BackColor2 = Color.Silver;
                appearance.GradientMode = LinearGradientMode.ForwardDiagonal;
                // Same diagonal gradient as above, from light gray to silver.
                appearance.Options.UseBackColor = true;
                return appearance;
            }
        }

        public static AppearanceObjectEx DefaultReadonlyRowAppearance
        {
            get
            {
                AppearanceObjectEx readonlyRowAppearance = new AppearanceObjectEx();
                readonlyRowAppearance.ForeColor = Color.Gray;
                // Read-only rows share the gray text of inactive rows but have a pale blue
                // background, so the two states can be told apart.
                readonlyRowAppearance.BackColor = Color.FromArgb(227, 239, 255);
                return readonlyRowAppearance;
            }
        }
    }
}
