/*
 * Specialises a cutoff definition into a rule that always covers all locations and has no
 * effective date. Those two properties are hidden behind read-only versions, and the constructor
 * fixes them. CreateInstanceFromCutoff turns an existing cutoff into this form, but only when the
 * cutoff is already global in both respects. Per-cell validation for the editing grid flags a
 * filter that matches nothing, a missing grade attribute, and a missing model value.
 */
using System;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.Model
{
    /// <summary>
    /// Enable one to assign material class according to the values in the 
    /// grade stores. If there is multiple material classes valid, the 
    /// widest constraint specified will be used.
    /// </summary>
    [Serializable]
    public class GlobalMaterialClassAssignment
        : CutoffDefinition,
          ICloneable,
          IDXDataErrorInfo
    {
        /// <summary>
        /// Hiding with "new" leaves only a getter here, but code holding a CutoffDefinition
        /// reference can still call the base setter.
        /// </summary>
        public new ItemFilter LocationsWildcard
        {
            get { return base.LocationsWildcard; }
        }

        public new string EffectiveDate
        {
            get { return base.EffectiveDate; }
        }

        /// <summary>
        /// Both locked properties are set through the base setters, so each new instance starts
        /// with the all-locations filter and a blank effective date.
        /// </summary>
        public GlobalMaterialClassAssignment()
        {
            base.LocationsWildcard = FilterHelper.All;
            base.EffectiveDate = "";
        }

        /// <summary>
        /// Creates an instance of GlobalMaterialClassAssignment from a CutoffDefinition
        /// </summary>
        /// <param name="cutoff"></param>
        /// <returns></returns>
        public static GlobalMaterialClassAssignment CreateInstanceFromCutoff(CutoffDefinition cutoff)
        {
            // Returns null for a null cutoff, for one whose filter is not FilterHelper.All, or for
            // one with a non-blank effective date. Callers must check for null before using the
            // result.
            GlobalMaterialClassAssignment instance = null;
            if (cutoff != null &&
                cutoff.LocationsWildcard.Equals(FilterHelper.All) &&
                string.IsNullOrEmpty(cutoff.EffectiveDate.Trim()))
            {
                instance = new GlobalMaterialClassAssignment();
                instance.Active = cutoff.Active;
                instance.ModelValue = cutoff.ModelValue;
                instance.GradeAttrName = cutoff.GradeAttrName;
                instance.MinValue = cutoff.MinValue;
                instance.MaxValue = cutoff.MaxValue;
                instance.ConstrainingAttrName1 = cutoff.ConstrainingAttrName1;
                instance.ConstrainingOperator1 = cutoff.ConstrainingOperator1;
                instance.ConstrainingValue1 = cutoff.ConstrainingValue1;
                instance.ConstrainingAttrName2 = cutoff.ConstrainingAttrName2;
                instance.ConstrainingOperator2 = cutoff.ConstrainingOperator2;
                instance.ConstrainingValue2 = cutoff.ConstrainingValue2;
                instance.AdditionalConstraintFile = cutoff.AdditionalConstraintFile;
                instance.Comments = cutoff.Comments;
            }
            return instance;
        }

        #region ICloneable Members

        public new object Clone()
        {
            // MemberwiseClone is shallow: reference members such as the location filter are shared
            // with the original. The copy's change tracking is reset before it is returned.
            GlobalMaterialClassAssignment cutoff = (GlobalMaterialClassAssignment)MemberwiseClone();
            cutoff.ClearPropertyChanged();
            return cutoff;
        }
        #endregion

        #region IDXDataErrorInfo Members

        public void GetError(ErrorInfo info)
        {
           
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // Resetting to None first means any property name not matched below reports no error.
            info.ErrorType = ErrorType.None;
            if (propertyName == "LocationsWildcard")
            {
                if (LocationsWildcard.Equals(FilterHelper.Nothing))
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
            }
            else if(propertyName == "GradeAttrName")
            {
                if (string.IsNullOrEmpty(GradeAttrName))
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoNumericAttribute);
                }
            }
            else if (propertyName == "ModelValue" || propertyName == "MaterialClass")
            {
                if (string.IsNullOrEmpty(ModelValue))
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
            }
        }
        #endregion
    }
}
