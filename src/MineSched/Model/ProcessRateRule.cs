/*
 * Holds a nullable rate for materials matched by a filter, together with a rate unit. Each
 * property setter here stores its value and then raises a change notification. The constructor
 * presets the filter to All, the unit to MASS and Delay to zero. Only cell-level checks exist,
 * covering the unit and the rate.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using MineSched.Util;
using MineSched.Util.Localization;
using DevExpress.XtraEditors.DXErrorProvider;

namespace MineSched.Model
{
    public class ProcessRateRule : HasDateOrEvent, ICloneable, IDXDataErrorInfo
    {
        private Decimal? _Rate;
        private ItemFilter _MaterialsWildcard;
        private string _RateUnits;

        public ProcessRateRule()
        {
            MaterialsWildcard = FilterHelper.All;
            RateUnits = "MASS";
            Delay = 0;
        }

        /// <summary>
        /// Null means no rate has been entered; the Rate cell check reports it as a missing number.
        /// </summary>
        public Decimal? Rate
        {
            get { return _Rate; }
            set { _Rate = value; RaisePropertyChanged("Rate"); }
        }

        [DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
        public ItemFilter MaterialsWildcard
        {
            get { return _MaterialsWildcard ?? FilterHelper.All; }
            set { _MaterialsWildcard = value; RaisePropertyChanged("MaterialsWildcard"); }
        }

        [DefaultValue("MASS")]
        public String RateUnits
        {
            get { return _RateUnits; }
            set { _RateUnits = value; RaisePropertyChanged("RateUnits"); }
        }

        #region Clone, GetError, GetPropertyError

        public Object Clone()
        {
            // The filter is not cloned, so the copy shares MaterialsWildcard with the original
            // until one of them is given a new filter.
            var result = (ProcessRateRule)MemberwiseClone();
            result.ClearPropertyChanged();
            return result;
        }

        /// <summary>
        /// No row-level check; all errors for this rule come from the cell check below.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // Only RateUnits and Rate are examined; ErrorType is not reset here, so for any other
            // cell, or when both pass, info keeps whatever the caller put in it.
            if ((propertyName == "RateUnits") && string.IsNullOrWhiteSpace(RateUnits))
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
            }
            else if (propertyName == "Rate")
            {
                if (!Rate.HasValue)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoNumericValue);
                }
            }
        }

        #endregion
    }
}
