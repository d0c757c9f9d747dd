/*
 * Adapts the SG validation rule to polygon model sources. The constant SG method counts as chosen
 * only when the type editor's current value equals the SGDensity density type.
 */
using System;
using MineSched.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace MineSched.UI.DX
{
    public class PolygonModelSGValidationRule : SGValidationRule
    {
        public PolygonModelSGValidationRule (BaseEdit sgType, BaseEdit sgConstantEdit, BaseEdit sgAttributeEdit, string defaultLookupText)
            : base(sgType, sgConstantEdit, sgAttributeEdit, defaultLookupText)
        { }

        public override bool IsConstantSGMethod
        {
            get
            {
                // Equals is called on the enum value, so a null or non-matching EditValue gives
                // false instead of throwing.
                return StringPolygonModelSource.DensityTypeEnum.SGDensity.Equals (_sgType.EditValue);
            }
        }
    }
}
