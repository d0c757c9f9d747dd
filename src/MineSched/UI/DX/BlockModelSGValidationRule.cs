using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Model;

namespace MineSched.UI.DX
{
	/// <summary>
	/// <para>This class provides the logic for a validation rule that is applied 
	/// when configuring a block model strength or density property.  This allows
	/// a constant value to be supplied as an alternative to an attribute name.  However
	/// only one can be supplied and it must not be blank.</para>
	/// </summary>
	public class BlockModelSGValidationRule : SGValidationRule
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BlockModelSGValidationRule(BaseEdit sgType, BaseEdit sgConstantEdit, BaseEdit sgAttributeEdit, string defaultLookupText)
			: base(sgType, sgConstantEdit, sgAttributeEdit, defaultLookupText)
		{
		}

        /// <summary>
        /// Returns whether the methodology used by the engine to calculate the associated value is
        /// constant (<c>true</c>) or lookup-table based (<c>false</c>).
        /// </summary>
        public override bool IsConstantSGMethod
		{
			get
			{
                // Constant only when EditValue equals DensityTypeEnum.Constant. A null EditValue,
                // another member, or a value of a different type means the attribute editor is the
                // one that can pass.
                return BlockModelSource.DensityTypeEnum.DensityValue.Equals(_sgType.EditValue);
			}
		}
	}
}
