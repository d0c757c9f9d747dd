using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.UI.Properties;

namespace MineSched.UI.DX
{
	/// <summary>
	/// This class is a validation rule for a text value that must not be blank or the default text
	/// </summary>
	public class CsvTextValidationRule : ValidationRule
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CsvTextValidationRule"/> class.
		/// </summary>
		/// <param name="defaultText">Default text. A value equal to it is not valid</param>
		public CsvTextValidationRule(string defaultText)
		{
			this.defaultText = defaultText;
		}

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
			string strValue = value == null ? string.Empty : value.ToString();
			// Null, empty or whitespace-only text fails. So does text exactly equal to the
			// placeholder (ordinal compare), so "abc " differs from "abc".
			return !string.IsNullOrWhiteSpace(strValue) && strValue != defaultText;
		}

		private readonly string defaultText;
	}
}
