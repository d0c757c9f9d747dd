using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Util;

namespace MineSched.UI.DX
{
	/// <summary>
	/// <para>This class provides the logic for a validation rule that is applied 
	/// when a date control <see cref="GenericDatePicker"/> control
	/// that is entering in a wrong date format.</para>
	/// </summary>
	public class DateValidationRule : ValidationRule
	{
        /// <summary>
        /// Error messages shown when date does not parsed to MineSched date format.
        /// </summary>
        public string InvalidFormatErrorText { get; set; }

        /// <summary>
        /// Error messages shown when the year of the date is not in a valid format.
        /// </summary>
        public string InvalidYearFormatErrorText { get; set; }

		/// <summary>
		/// Validation method.
		/// </summary>
		/// <param name="control">An instance of a BaseEdit control.</param>
		/// <param name="value">An object.</param>
		/// <returns>
		/// A valid flag
		/// </returns>
		public override bool Validate(Control control, object value)
		{
			bool isValid = false;
		    // The format message is the default. It is replaced by the year message only when
		    // parsing succeeds but the year check fails.
		    ErrorText = InvalidFormatErrorText;
			try
			{
			    string dateString = control.Text;
				// For a BaseEdit the edit value is checked rather than the displayed text; a null
				// value is empty.
				if (control is BaseEdit)
				{
					var valueAsBaseEdit = control as BaseEdit;
                    dateString = valueAsBaseEdit.EditValue != null ? valueAsBaseEdit.EditValue.ToString() : string.Empty;
				}

                string outputDate;
				// Blank text fails. Any exception in the checks leaves the result false with the
				// format message.
				if (!string.IsNullOrEmpty(dateString.Trim()) && DateTimeHelper.TryCreateMineSchedDateFormat(dateString, out outputDate))
				{
				    isValid = DateTimeHelper.IsValidDateYearFormat(dateString);
				    if (!isValid)
				    {
                        ErrorText = InvalidYearFormatErrorText;
				    }
				}
			}
			catch (Exception)
			{
			}

			return isValid;
		}
	}
}
