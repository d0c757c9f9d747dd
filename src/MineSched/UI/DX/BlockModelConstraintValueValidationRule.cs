namespace MineSched.UI.DX
{
    using System;
    using System.Windows.Forms;

    using DevExpress.XtraEditors.DXErrorProvider;

    using MineSched.Logic.ScheduleDefinitionHelpers;
    using MineSched.Model.GeoData;

    /// <summary>
    /// A constraint value editor validation rule.
    ///     for ensuring that the control contains valid value.
    /// </summary>
    public class BlockModelConstraintValueValidationRule : ValidationRule
    {
        private GeologicalModelAttribute attribute;

        /// <summary>
        ///     Initializes a new instance of the <see cref="BlockModelConstraintValueValidationRule"/> class.
        /// </summary>
        /// <param name="attribute">The default attribute used for validating the content of the edit control.</param>
        public BlockModelConstraintValueValidationRule(GeologicalModelAttribute attribute)
        {
            this.attribute = attribute;
        }

        /// <summary>
        /// Gets or sets the GeologicalModelAttribute that should be validated from.
        /// </summary>
        public GeologicalModelAttribute Attribute
        {
            get { return this.attribute; }

            set { this.attribute = value; }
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
            // A value is valid unless it fails to convert to the attribute's type. With no
            // attribute, any value passes.
            var genAttributeEditorValid = true;

            // Null becomes empty text, which fails both conversions below.
            var sourceName = value == null ? string.Empty : value.ToString();

            if (this.attribute != null)
            {
                try
                {
                    if (this.attribute.IsFloatType)
                    {
                        Convert.ToDouble(sourceName);
                    }
                    else if (this.Attribute.Type.Equals("Integer", StringComparison.CurrentCultureIgnoreCase))
                    {
                        Convert.ToInt32(sourceName);
                    }
                }
                catch
                {
                    genAttributeEditorValid = false;
                }
            }

            return genAttributeEditorValid;
        }
    }
}
