/*
 * Validates entered text, rejecting it when it is empty, equal to the default text supplied at
 * construction, or a scheduling reserved word.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Logic.Scheduling;

namespace MineSched.UI.DX
{
    public class TextValidationRule : ValidationRule
    {
        private readonly string defaultText;

        public TextValidationRule(string defaultText)
        {
            this.defaultText = defaultText;
        }

        public override bool Validate(Control control, object value)
        {
            // Null becomes an empty string, so it fails the first check below.
            string enteredText = value == null ? string.Empty : value.ToString();

            // The default-text check is an ordinal, case-sensitive string comparison.
            return !string.IsNullOrEmpty(enteredText)
                   && (enteredText != this.defaultText)
                   && !SchedulingHelper.IsReservedWord(enteredText);
        }
    }
}
