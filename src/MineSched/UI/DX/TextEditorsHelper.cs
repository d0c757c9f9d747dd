using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using MineSched.Model;
using MineSched.UI.Properties;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using static MineSched.Model.AdvancedSettings;

namespace MineSched.UI.DX
{
    public static class TextEditorsHelper
    {
        /// <summary>
        /// Fits a path to the specified BaseEdit
        /// </summary>
        /// <param name="path">Path to fit</param>
        /// <param name="editor">Editor to fit the path for</param>
        /// <returns></returns>
        public static string FitPathToEditor(string path, BaseEdit editor)
        {
            string ret = path;
            // The path is shortened only when the editor is narrower than its best width; the full
            // path then goes into the tooltip.
            if (editor.Size.Width < editor.CalcBestSize().Width)
            {
                // A null path is treated as an empty string here, but if it fits it is returned as
                // null.
                ret = FileTools.ShortenPath(path ?? "");
                editor.ToolTip = path;
            }
            return ret;
        }

        /// <summary>
        /// Checks that name is valid (doesn't dulicate another name from the list of collection names)
        /// </summary>
        /// <param name="obj">Object whose name is being edited</param>
        /// <param name="items">Named objects to check the name against</param>
        /// <param name="editControl">Editor holding the name to check</param>
        /// <param name="tooltipController">The tooltip controller used to display the warning</param>
        public static void CheckForDuplicateName(INamedObject obj, IEnumerable<INamedObject> items, BaseEdit editControl, ToolTipController tooltipController)
        {
            if (obj != null && items != null && items.Any())
            {
                // The edited text is made safe before the comparison, so names that differ only in
                // characters MakeSafeName changes still count as duplicates. The comparison also
                // ignores case.
                string checkName = ScheduleDefinition.MakeSafeName(editControl.Text);
                foreach (INamedObject o in items)
                {
                    // The object's own entry is skipped by reference, so keeping the same name is
                    // not flagged. Only the first clash is reported.
                    if (!ReferenceEquals(o, obj) && checkName.Equals(o.Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        string text = Localizer.Format(() => Resources.DuplicateLocationName, o.Name);
                        ShowBalloonTip(text, editControl, ToolTipIconType.Error, tooltipController);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Displays a balloon tool tip to the right of the given point
        /// </summary>
        /// <param name="text">The text of the tool tip</param>
        /// <param name="point">The point in the screen that the tip is to be displayed next to</param>
        /// <param name="type">The type of validation failure icon to display on the tip</param>
        /// <param name="tooltipController">The tooltip controler to be used to display the tip</param>
        public static void ShowBalloonTip(string text, Point point, ToolTipIconType type, ToolTipController tooltipController)
        {
            var args = InitBalloonTip(text, type);
            tooltipController.ShowHint(args, point);
        }

        /// <summary>
        /// Displays a balloon tool tip to the right of the given control
        /// </summary>
        /// <param name="text">The text of the tool tip</param>
        /// <param name="control">The control that the tip is to be displayed next to</param>
        /// <param name="type">The type of validation failure icon to display on the tip</param>
        /// <param name="tooltipController">The tooltip controller to be used to display the tip</param>
        public static void ShowBalloonTip(string text, Control control, ToolTipIconType type, ToolTipController tooltipController)
        {
            var args = InitBalloonTip(text, type);
            tooltipController.ShowHint(args, control);
        }

        /// <summary>
        /// Constructs the default tooltip for balloon tips
        /// </summary>
        /// <param name="text">The text of the tool tip</param>
        /// <param name="type">The type of validation failure icon to display on the tip</param>
        /// <returns>A tooltip announcement to be displayed as a balloon tip</returns>
        private static ToolTipControllerShowEventArgs InitBalloonTip(string text, ToolTipIconType type)
        {
            var args = new ToolTipControllerShowEventArgs
            {
                ToolTip = text,
                ShowBeak = true,
                IconType = type,
                ToolTipLocation = ToolTipLocation.Default,
                Rounded = true,
                ToolTipType = ToolTipType.Standard
            };
            return args;
        }

        public static void AdjustDisplayTextForWorkingDirectory(Scenario scenario, CustomDisplayTextEventArgs e)
        {
            if (scenario != null)
            {
                // A null value is treated as ".", which is the working directory itself.
                string wb = e.Value != null ? e.Value.ToString() : ".";
                string absWb = FileTools.GetAbsolutePath(scenario.WorkingDirectory, wb);
                string absDefault = FileTools.GetAbsolutePath(scenario.WorkingDirectory, ".");
                // Any value that resolves to the working directory is shown with the localized
                // working-directory label, e.g. "." or "sub\\..".
                if (absWb.Equals(absDefault, StringComparison.OrdinalIgnoreCase))
                {
                    e.DisplayText = Localizer.Format(() => Resources.WorkingDirectory);
                }
            }
            else
            {
                // Without a scenario there is nothing to resolve against, so every value is shown
                // as the working directory.
                e.DisplayText = Localizer.Format(() => Resources.WorkingDirectory);
            }
        }

        public static void AdjustDisplayTextForCurrentDate(CustomDisplayTextEventArgs e)
        {
            if (e.Value == null || e.Value.ToString().Trim() == "")
            {
                e.DisplayText = "[Current Date]";
            }
        }

		/// <summary>
		/// Configures a text edit to take string or string range values
		/// </summary>
		/// <param name="edit">Text box for string input.</param>
        public static void ConfigureAsStringRangeEdit(this TextEdit edit)
        {
            if (edit != null)
            {
                edit.Properties.Mask.MaskType = MaskType.RegEx;
                // Accepts integers separated by commas or semicolons, each with an optional
                // leading minus, e.g. "3,-1;7". Spaces and decimals are rejected.
                edit.Properties.Mask.EditMask = @"(\d+|-\d+)([,;](\d+|-\d+))*";
                edit.Properties.Mask.ShowPlaceHolders = false;
            }
        }

		/// <summary>
		/// Try to get an int from a BaseEdit whose text is a sensible integer
		/// </summary>
		/// <param name="edit">The 'value'</param>
		/// <returns>A nullable int version of the text</returns>
        public static int? ParseInt(this BaseEdit edit)
        {
            if (edit != null)
            {
                int value;
                string tempString = edit.Text.Trim();
                // TryParse uses the current culture. Values that are empty, whitespace,
                // non-numeric or out of range return null rather than throwing.
                if (!string.IsNullOrWhiteSpace(tempString) && int.TryParse(tempString, out value))
                {
                    return value;
                }
            }
            return null;
        }

        /// <summary>
        /// Try to get a double from a BaseEdit whose text is a sensible decimal number
        /// </summary>
        /// <param name="edit">The 'value'</param>
        /// <returns>A nullable double version of the text</returns>
        public static double? ParseDouble(this BaseEdit edit)
        {
            if (edit != null)
            {
                double value;
                string tempString = edit.Text.Trim();
                // The current culture decides the decimal separator, so "1,5" may parse as 1.5 or
                // as 15, or be rejected, depending on the machine's settings.
                if (!string.IsNullOrWhiteSpace(tempString) && double.TryParse(tempString, out value))
                {
                    return value;
                }
            }
            return null;
        }
    }
}
