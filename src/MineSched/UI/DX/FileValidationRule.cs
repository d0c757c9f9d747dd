/*
 * Checks that a data source file path typed into a control has an allowed extension and exists.
 * The path comes from the control's text. When a working-directory delegate is set, relative paths
 * are resolved against it and the existence check is given a short time limit. Otherwise the
 * validated value itself is tested with File.Exists.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Model;
using MineSched.Util.IO;

namespace MineSched.UI.DX
{
    /// <summary>
    /// This class is a validation rule for data source file validation
    /// </summary>
    public class FileValidationRule : ValidationRule
    {
        /// <summary>
        /// An empty array turns the extension test off; the parameterless constructor leaves this
        /// array and the directory delegate null.
        /// </summary>
        private string[] _Extensions;
        private Func<DirectoryReference> _GetWorkingDir = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="getDir"></param>
        public FileValidationRule(Func<DirectoryReference> getDir)
        {
            _GetWorkingDir = getDir;
            _Extensions = new string[] { };
        }

        public FileValidationRule(Func<DirectoryReference> getDir, string[] allowedExtensions)
        {
            _GetWorkingDir = getDir;
            _Extensions = allowedExtensions;
        }

        public FileValidationRule()
        {
            //# Default Constructor
            //# Do nothing here!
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
            string filename = control.Text;

            bool checkExtensions = true;
            if (!string.IsNullOrEmpty(filename) && _Extensions != null && _Extensions.Length > 0)
            {
                // A match on any one suffix, ignoring case, passes; an empty filename skips this
                // test, which then stays true.
                checkExtensions = _Extensions.Any(ext => filename.EndsWith(ext, StringComparison.CurrentCultureIgnoreCase));
            }

            bool checkExists = false;
			if (_GetWorkingDir != null)
			{
				var dir = _GetWorkingDir();
				var absPath = ((FileReference)filename).GetAbsolutePath((string)dir);
                // UNC paths count as existing without the disk being checked.
                if (FileTools.IsUncPath(absPath)) 
                {
                    checkExists = true;
                } 
                else 
                {
				    // File.Exists runs through BeginInvoke and gets 100 ms; if it has not finished
				    // by then, the file is taken to exist, so a slow drive does not hold up
				    // validation.
				    Func<bool> f = () => File.Exists(absPath); 
			        var ar = f.BeginInvoke(null, null);
			        if (ar.AsyncWaitHandle.WaitOne(100, false))
				    {
					    checkExists = f.EndInvoke(ar);
				    } 
                    else 
                    {
					    checkExists = true;
				    }
                }
			} 
			else 
			{
				// Without a directory delegate, the raw value, not the control text, is checked as
				// given.
				checkExists = value != null && File.Exists(value.ToString());
			}
            // A failed extension test makes the result false, whatever the existence check found.
            return checkExtensions ? checkExists : false;
        }
    }
}
