using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.GeoData;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.UI.DX
{
    /// <summary>
    /// <para>This class provides the logic for a validation rule that is applied 
    /// when configuring a material attribute TextEdit Control.</para>
    /// </summary>
    public class BMMaterialAttributeValidationRule : ValidationRule
    {
        /// <summary>
        /// May return null; then every non-blank name is reported as unknown.
        /// </summary>
        private readonly Func<BlockModelSource> getModelFunc;
        private readonly string defaultText;
        private ErrorCategory errorCategory = ErrorCategory.None;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="getModelFunc">A delegate for a method to retrieve the model.
        /// This could return <c>null</c>.</param>
        /// <param name="defaultText"></param>
        public BMMaterialAttributeValidationRule(Func<BlockModelSource> getModelFunc, string defaultText)
        {
            this.getModelFunc = getModelFunc;
            this.defaultText = defaultText;
        }

        /// <summary>
        /// Gets or sets error message displayed when no attribute
        /// has been supplied.
        /// </summary>
        public string MissingErrorText { get; set; }

        /// <summary>
        /// Gets or sets error message displayed when the attribute is
        /// not found in the model.
        /// </summary>
        public string UnknownErrorText { get; set; }

        /// <summary>
        /// Gets or sets error message displayed when the attribute type is of
        /// a type not supported.
        /// </summary>
        public string InvalidErrorText { get; set; }

        /// <summary>
        /// Gets or sets error message displayed when the attribute type is
        /// null.
        /// </summary>
        public string NullValueErrorText { get; set; }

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
            // Reset on each call so an earlier failure does not carry over.
            this.errorCategory = ErrorCategory.None;

            var attrValue = value == null ? string.Empty : value.ToString();
            // Empty text or the placeholder text counts as missing.
            if (string.IsNullOrEmpty(attrValue) || attrValue == defaultText)
            {
                errorCategory = ErrorCategory.MissingAttribute;
                ErrorText = MissingErrorText;
            }
            else
            {
                var model = getModelFunc.Invoke();
                // The name match is exact and case-sensitive, and the first match wins.
                var attribute = model == null ? null : model.Model.Attributes.FirstOrDefault(a => a.Name == attrValue);
                if (attribute == null)
                {
                    errorCategory = ErrorCategory.UnknownAttribute;
                    ErrorText = UnknownErrorText;
                }
                else if (attribute.IsFloatType && !GeologicalSourceHelper.BlockModelSupportsFloatMaterialAttribute(model))
                {
                    errorCategory = ErrorCategory.InvalidRealAttribute;
                    ErrorText = InvalidErrorText;
                }
                else if (attribute.Type.Equals("null", StringComparison.OrdinalIgnoreCase))
                {
                    errorCategory = ErrorCategory.NullValueAttribute;
                    ErrorText = NullValueErrorText;
                }
            }

            // On success ErrorText is left as it was; only the category decides the result.
            return errorCategory == ErrorCategory.None;
        }

        [NonLocalised]
        private enum ErrorCategory
        {
            None,
            MissingAttribute,
            UnknownAttribute,
            InvalidRealAttribute,
            NullValueAttribute
        }
    }
}
