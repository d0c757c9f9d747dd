using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace MineSched.UI.DX
{
	/// <summary>
	/// <para>Base validation rule for a property that can be supplied either as a constant
	/// value or as an attribute name.  Only the editor matching the selected method is valid,
	/// and it must not be blank.</para>
	/// </summary>
	public abstract class SGValidationRule : ValidationRule
	{
		protected BaseEdit _sgType;
		protected BaseEdit _sgConstantEdit;
		protected BaseEdit _sgAttributeEdit;
		protected string _defaultLookupText;

		/// <summary>
		/// Constructor
		/// </summary>
		public SGValidationRule(BaseEdit sgType, BaseEdit sgConstantEdit, BaseEdit sgAttributeEdit, string defaultLookupText)
		{
			_sgType = sgType;
			_sgConstantEdit = sgConstantEdit;
			_sgAttributeEdit = sgAttributeEdit;
			_defaultLookupText = defaultLookupText;
		}

		/// <summary>
		/// Returns whether the value is supplied as a constant (<c>true</c>) or
		/// as an attribute (<c>false</c>).
		/// </summary>
		public abstract bool IsConstantSGMethod { get; }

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
			// Each call checks only the editor being validated. It passes only if that editor
			// belongs to the selected method and is not empty, so the other method's editor, or
			// any other control, fails.
			if (ReferenceEquals(control, _sgConstantEdit) && IsConstantSGMethod && _sgConstantEdit.Text != string.Empty)
			{
				isValid = true;
			}

			if (ReferenceEquals(control, _sgAttributeEdit) && !IsConstantSGMethod && _sgAttributeEdit.Text != string.Empty && _sgAttributeEdit.Text != _defaultLookupText)
			{
				isValid = true;
			}

			return isValid;
		}
	}
}
