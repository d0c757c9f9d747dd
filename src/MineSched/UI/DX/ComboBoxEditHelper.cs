using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;

namespace MineSched.UI.DX
{
    public static class ComboBoxEditHelper
    {
        private static readonly Regex DFieldName = new Regex(@"^[dD][1-9]\d*$");

        /// <summary>
        /// Makes the combo a choice of a string file point's D field (D1 to D8 listed, any Dn may
        /// be typed). Empty means no field; any other text fails validation, which raises the
        /// editor's InvalidValue.
        /// </summary>
        public static void ConfigureAsDFieldChooser(ComboBoxEdit combo)
        {
            if (combo == null)
                return;
            combo.Properties.Items.Clear();
            combo.Properties.Items.AddRange(Enumerable.Range(1, 8).Select(i => (object)("D" + i)).ToArray());
            combo.Properties.Validating += (sender, e) =>
            {
                string text = combo.Text == null ? string.Empty : combo.Text.Trim();
                if (text.Length > 0 && !DFieldName.IsMatch(text))
                {
                    combo.ErrorText = "Not a D field";
                    e.Cancel = true;
                }
            };
        }
    }
}
