/*
 * Holds one editable target rule that pairs a from side and a to side, each made of a location
 * filter and a material-class filter. It also carries either a keyed TargetValue or numeric
 * thresholds, a priority and a ratio unit. The filter getters never return null: unset location
 * filters read as FilterHelper.Nothing and unset class filters as FilterHelper.All, and both Clone
 * and GetError depend on those substitutes. Row and cell problems are reported through the
 * DevExpress IDXDataErrorInfo interface.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using MineSched.Util;
using MineSched.Util.Localization;
using DevExpress.XtraEditors.DXErrorProvider;

namespace MineSched.Model
{
    [Serializable]
    public class MaterialRatioTargetRule : HasDateOrEvent, ICloneable, IDXDataErrorInfo
    {
        /// <summary>
        /// Default for Priority, assigned in the constructor and repeated as the DefaultValue
        /// attribute on Priority, so the two must change together.
        /// </summary>
        public static readonly int DEFAULT_PRIORITY = 100;
        /// <summary>
        /// Left null until set; the getter then reads it as FilterHelper.Nothing, so a new rule
        /// names no source location.
        /// </summary>
        private ItemFilter _RatioFromLocationsWildcard = null;
        private ItemFilter _FromMaterialClassesWildcard;
        private ItemFilter _RatioToLocationsWildcard = null;
        private ItemFilter _ToMaterialClassesWildcard;
        private String _TargetValue;		// key to Attribute values, only used if lower and upper threshold are null
        private Decimal? _TargetLowerThreshold = null;		// if given then use it
        private Decimal? _TargetUpperThreshold = null;		// if given then use it, take this or lower threshold for a case of >= or <= respectively
        private Decimal _Priority;		// overall priority among target rules
        private System.String _RatioUnit;

        /// <summary>
        /// Class filters start at All while location filters stay unset, so a fresh rule names
        /// every class but no location; the priority and unit set here match the DefaultValue
        /// attributes below.
        /// </summary>
        public MaterialRatioTargetRule()
        {
            FromMaterialClassesWildcard = FilterHelper.All;
            ToMaterialClassesWildcard = FilterHelper.All;
            Priority = DEFAULT_PRIORITY;
            RatioUnit = "MASS";
        }

        public ItemFilter RatioFromLocationsWildcard
        {
            get { return _RatioFromLocationsWildcard ?? FilterHelper.Nothing; }
            set { _RatioFromLocationsWildcard = value; }
        }
        //Sample filters: P101A, PSTO*,
        //For a class, enclose in quotes: PSTO,"CLAYEY SANDS"

        [DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
        public ItemFilter FromMaterialClassesWildcard
        {
            // A null assignment never shows: the getter substitutes All on each read.
            get { return _FromMaterialClassesWildcard ?? FilterHelper.All; }
            set { _FromMaterialClassesWildcard = value; }
        }

        //default is NONE
        public ItemFilter RatioToLocationsWildcard
        {
            get { return _RatioToLocationsWildcard ?? FilterHelper.Nothing; }
            set { _RatioToLocationsWildcard = value; }
        }
        //Sample filters: P101A, PSTO*, 
        //For a class, enclose in quotes: PSTO,"CLAYEY SANDS"
        [DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
        public ItemFilter ToMaterialClassesWildcard
        {
            get { return _ToMaterialClassesWildcard ?? FilterHelper.All; }
            set { _ToMaterialClassesWildcard = value; }
        }

        public String TargetValue
        {
            get { return _TargetValue; }
            set { _TargetValue = value; }
        }

        public System.Nullable<decimal> TargetLowerThreshold
        {
            get { return _TargetLowerThreshold; }
            set { _TargetLowerThreshold = value; }
        }

        public System.Nullable<decimal> TargetUpperThreshold
        {
            get { return _TargetUpperThreshold; }
            set { _TargetUpperThreshold = value; }
        }

        [DefaultValue(typeof(Decimal), "100")]
        public Decimal Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        [DefaultValue("MASS")]
        public System.String RatioUnit
        {
            get { return _RatioUnit; }
            set { _RatioUnit = value; }
        }


        #region Clone, GetError, GetPropertyError

        public Object Clone()
        {
            // MemberwiseClone leaves the copy sharing the original's filter objects; each of the
            // four is then replaced with its own Clone, so editing one rule's filters does not
            // change the other's.
            var result = MemberwiseClone() as MaterialRatioTargetRule;
            result.ClearPropertyChanged();
            // Because the getters substitute defaults, an unset location filter becomes a clone of
            // Nothing on the copy rather than null.
            result.RatioFromLocationsWildcard = RatioFromLocationsWildcard.Clone() as ItemFilter;
            result.RatioToLocationsWildcard = RatioToLocationsWildcard.Clone() as ItemFilter;
            result.FromMaterialClassesWildcard = FromMaterialClassesWildcard.Clone() as ItemFilter;
            result.ToMaterialClassesWildcard = ToMaterialClassesWildcard.Clone() as ItemFilter;
            return result;
        }

        public void GetError(ErrorInfo info)
        {
            // The three checks run independently and each failing one appends its message.
            // Example: a fresh rule has both location filters Nothing but both class filters All,
            // so the first two checks pass and only the third fails, reporting that no to or from
            // location is set.
            info.ErrorType = ErrorType.None;
            if (RatioFromLocationsWildcard.Equals(FilterHelper.Nothing) && FromMaterialClassesWildcard.Equals(FilterHelper.Nothing))
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoFromLocationOrMaterial);
            }
            if (RatioToLocationsWildcard.Equals(FilterHelper.Nothing) && ToMaterialClassesWildcard.Equals(FilterHelper.Nothing))
            {
                info.ErrorType = ErrorType.Critical;
                // Separates this message from text already written by an earlier check.
                if (info.ErrorText != "")
                    info.ErrorText += "\n";
                info.ErrorText += Localizer.Format(() => Properties.Resources.InvalidGridRow_NoToLocationOrMaterial);
            }
            if (RatioToLocationsWildcard.Equals(FilterHelper.Nothing) &&
                RatioFromLocationsWildcard.Equals(FilterHelper.Nothing))
            {
                info.ErrorType = ErrorType.Critical;
                if (info.ErrorText != "")
                    info.ErrorText += "\n";
                info.ErrorText += Localizer.Format(() => Properties.Resources.InvalidGridRow_NoToOrFromLocation);
            }
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // Only the TargetValue cell is checked, and it is flagged when null or empty whatever
            // the thresholds hold.
            info.ErrorType = ErrorType.None;
            if ((propertyName == "TargetValue") && String.IsNullOrEmpty(TargetValue))
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
            }
        }

        #endregion
    }
}
