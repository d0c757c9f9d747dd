/*
 * Holds settings rows for project output and a polygon-field mapping. Each element row carries an
 * active flag, several field names, a quality and a material-class filter. The element reports
 * empty values as warnings through the DevExpress IDXDataErrorInfo interface. Setting Quality also
 * overwrites UserProjectOptionalField, so that field must be set after Quality to keep a different
 * value. Both classes are serializable and cloneable, and the element clones its filter so that
 * copies don't share it.
 */
using System;

using DevExpress.XtraEditors.DXErrorProvider;

using MineSched.Model.Properties;
using MineSched.Util.Localization;

namespace MineSched.Model.Results
{
    [Serializable]
    public class MSProjectOutputElement : IDXDataErrorInfo, ICloneable
    {
        bool _Active;
        string _ProjectOptionalField;
        string _Quality;
        ItemFilter _MaterialClassesWildcard;
        string _UserProjectOptionalField;

        public MSProjectOutputElement()
        {
            Active = true;
            ProjectOptionalField = "";
            Quality = "";
            MaterialClassesWildcard = FilterHelper.All;
            UserProjectOptionalField = "";
        }

        #region Properties

        [System.ComponentModel.DefaultValue(true)]
        public bool Active
        {
            get { return this._Active; }
            set { this._Active = value; }
        }

        public string ProjectOptionalField
        {
            get { return this._ProjectOptionalField; }
            set { this._ProjectOptionalField = value; }
        }

        public string Quality
        {
            get { return this._Quality; }
            set
            {
                _Quality = value;
                // Copies every new Quality into UserProjectOptionalField, overwriting any value
                // set there earlier.
                UserProjectOptionalField = _Quality;
            }
        }

        [DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
        public ItemFilter MaterialClassesWildcard
        {
            // A null filter reads as FilterHelper.All, so callers never get null from this getter.
            get { return this._MaterialClassesWildcard ?? FilterHelper.All; }
            set { this._MaterialClassesWildcard = value; }
        }

        public string UserProjectOptionalField
        {
            get { return this._UserProjectOptionalField; }
            set { this._UserProjectOptionalField = value; }
        }
        #endregion

        #region Validation
        /// <summary>
        /// No row-level error is ever reported; only the per-property warnings below.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // Reset first, so a property name that matches none of the branches reports no error.
            info.ErrorType = ErrorType.None;

            // Property names are compared as literal strings, so renaming a property means
            // changing the matching literal too.
            if (propertyName == "ProjectOptionalField")
            {
                if (string.IsNullOrEmpty(ProjectOptionalField))
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
                }
            }
            else if (propertyName == "Quality")
            {
                if (string.IsNullOrEmpty(Quality))
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
                }
            }
            else if (propertyName == "MaterialClassesWildcard")
            {
                // Only a filter equal to FilterHelper.Nothing is flagged; any other filter passes.
                if (MaterialClassesWildcard.Equals(FilterHelper.Nothing))
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
                }
            }
            else if (propertyName == "UserProjectOptionalField")
            {
                if (string.IsNullOrEmpty(UserProjectOptionalField))
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
                }
            }  
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            MSProjectOutputElement clone = this.MemberwiseClone() as MSProjectOutputElement;
            // MemberwiseClone copies the filter reference, so the filter is replaced with its own
            // clone to keep the copy separate. The strings and the bool need no extra copying.
            // Reading through the getter means a null filter clones FilterHelper.All.
            clone.MaterialClassesWildcard = this.MaterialClassesWildcard.Clone() as ItemFilter;
            return clone;
        }

        #endregion
    }
    
    /// <summary>
    /// This class represents the association of a field in a polygon to a field in MSProject.
    /// </summary>
    [Serializable]
    public class MSProjectOutputPolygonDescription : ICloneable
    {
        public MSProjectOutputPolygonDescription()
        {
            // By default the mapping is active and links polygon field "d1" to output field
            // "Text1".
            this.Active = true;
            this.DField = "d1";
            this.MSProjectField = "Text1";
        }

        #region Properties

        public bool Active { get; set; }
        public string DField { get; set; }
        public string MSProjectField { get; set; }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // A shallow copy is enough because every member is a bool or an immutable string.
            return this.MemberwiseClone() as MSProjectOutputPolygonDescription;
        }

        #endregion
    }
}
