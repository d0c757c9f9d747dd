/*
 * Validates a serialized geometry source typed into a control. GeometrySourceFactory turns the
 * text into a source object relative to the working directory, and the source's kind decides which
 * test applies. File sources must end in an allowed extension, Gems sources pass only when
 * allowed, and any other kind or a null result fails. A passing source must then report that it
 * exists.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Model;
using MineSched.Util.Shared.Geometry;

namespace MineSched.UI.DX
{
    /// <summary>
    /// This class is a validation rule for a file location Control
    /// </summary>
    public class GeometrySourceValidationRule : ValidationRule
    {
        private string[] _extensions;
        private Func<DirectoryReference> _getWorkingDirectory;
        private readonly bool _allowGemsGeometrySource;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="getDirectory"></param>
        public GeometrySourceValidationRule(Func<DirectoryReference> getDirectory)
        {
            this._getWorkingDirectory = getDirectory;
            // No extension matches this empty list, so file sources fail under this constructor
            // while Gems sources are accepted.
            this._extensions = new string[] { };
            this._allowGemsGeometrySource = true;
        }

        public GeometrySourceValidationRule(Func<DirectoryReference> getDir, string[] allowedExtensions, bool allowGemsGeometrySource)
        {
            this._getWorkingDirectory = getDir;
            this._extensions = allowedExtensions;
            this._allowGemsGeometrySource = allowGemsGeometrySource;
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
            var serializedGeometrySource = control.Text;

            var geometrySource = GeometrySourceFactory.FromSerialized((string)this._getWorkingDirectory(), serializedGeometrySource);

            var checkExtensions = false;
            if (geometrySource is FileGeometrySource)
            {
                // Matches against the suffix of the serialized text, ignoring case.
                checkExtensions = this._extensions.Any(ext => serializedGeometrySource.EndsWith(ext, StringComparison.CurrentCultureIgnoreCase));
            }
            else if (this._allowGemsGeometrySource && geometrySource is GemsGeometrySource)
            {
                checkExtensions = true;
            }

            // Exists is reached only after the kind test and the null check pass, so unsupported
            // sources are never probed.
            return checkExtensions && geometrySource != null && geometrySource.Exists();
        }

    }
}
