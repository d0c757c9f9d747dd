using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Model;

namespace MineSched.UI.DX
{
	/// <summary>
	/// This class is a validation rule is for a TextBox with a folder search dialog
	/// </summary>
	public class FolderValidationRule : ValidationRule
	{
        private readonly Func<DirectoryReference> getWorkingDir;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="FolderValidationRule"/> class.
		/// </summary>
		/// <param name="getDir">method returning the curr working dir for this validtor</param>
		public FolderValidationRule(Func<DirectoryReference> getDir)
		{
            this.getWorkingDir = getDir;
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
			var controlText = control.Text;

			if (control is BaseEdit)
			{
				var valueAsBaseEdit = control as BaseEdit;
				controlText = valueAsBaseEdit.EditValue != null ? valueAsBaseEdit.EditValue.ToString() : string.Empty;
			}

			// Relative text resolves against the working directory, and an absolute path replaces
			// it. Empty text yields the working directory itself. Leading or trailing spaces fail
			// the length comparison.
			var directoryFullPath = Path.Combine((string)this.getWorkingDir(), controlText);
			return !string.IsNullOrEmpty(directoryFullPath) && directoryFullPath.Length == directoryFullPath.Trim().Length && Directory.Exists(directoryFullPath);
		}
	}
}
