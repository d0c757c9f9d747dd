/*
 * Holds a quality target tied to a destination location name. It has a material-class filter, the
 * attribute key TargetCode, either a keyed TargetValue or numeric thresholds, and a priority among
 * target rules. ChainStart and ChainEnd follow the destination while unset. The destination name
 * reads as empty when null, and its setter raises a change notification while the other setters
 * here do not. Clone deep-copies only the material filter. Validation checks the row as a whole
 * and three text cells.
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
    public class QualityTargetRule : HasDateOrEvent, ICloneable, IDXDataErrorInfo
    {
        /// <summary>
        /// Default for Priority, set in the constructor and repeated as the DefaultValue attribute
        /// on Priority; change both together.
        /// </summary>
        public static readonly int DEFAULT_PRIORITY = 100;

        private String _DestinationLocationName;
        private ItemFilter _MaterialClassesWildcard;
        private String _TargetCode;
        private String _TargetValue;
        private Decimal? _TargetLowerThreshold;
        private Decimal? _TargetUpperThreshold;
        private Decimal _Priority;

        /// <summary>
        /// Classes start at All and the destination stays empty, so a fresh rule passes the row
        /// check but fails the destination cell check.
        /// </summary>
        public QualityTargetRule()
        {
            MaterialClassesWildcard = FilterHelper.All;
            Priority = DEFAULT_PRIORITY;
        }

        public String DestinationLocationName
        {
            get { return (_DestinationLocationName ?? string.Empty); }
            set
            {
                _DestinationLocationName = value;
                RaisePropertyChanged("DestinationLocationName");
            }
        }

        /// <summary>
        /// The first and last locations of the chain the target applies over; unset, the chain
        /// starts and ends at the destination.
        /// </summary>
        public String ChainStart
        {
            // The fallback is applied on each read, so an unset ChainStart tracks later changes to
            // DestinationLocationName, and assigning null restores that tracking. Example: with
            // destination PIT1 and nothing assigned here, ChainStart and ChainEnd both read PIT1.
            get { return _ChainStart ?? DestinationLocationName; }
            set { _ChainStart = value; }
        }
        private String _ChainStart;

        public String ChainEnd
        {
            get { return _ChainEnd ?? DestinationLocationName; }
            set { _ChainEnd = value; }
        }
        private String _ChainEnd;

        //Sample filters: *SAND*, NLI, *LIM,*SAND,*GRAVEL
        //PSTO[W,S,OS], "LIM, SAND", NLI,"CLAY SAND",*OS
        //PSTO[N,M,S],"QUARTZ SAND","CLAY SAND"

        [DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
        public ItemFilter MaterialClassesWildcard
        {
            // A null assignment reads back as All.
            get { return _MaterialClassesWildcard ?? FilterHelper.All; }
            set { _MaterialClassesWildcard = value; }
        }

        /// <summary>
        /// Key attribute defining quality for the parcels. Usually "GradeControl1"
        /// </summary>
        public String TargetCode
        {
            get { return _TargetCode; }
            set { _TargetCode = value; }
        }

        /// <summary>
        /// The key to the attribute values used in the threshold comparison. E.g for pyrite this might be "Medium"
        /// Only used if lower / upper thresholds are null.
        /// </summary>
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

        #region Clone, GetError, GetPropertyError

        public Object Clone()
        {
            // The memberwise copy shares the destination, chain and target strings; only the
            // material filter is an object both rules could edit, so it alone gets its own clone.
            var result = MemberwiseClone() as QualityTargetRule;
            result.ClearPropertyChanged();
            result.MaterialClassesWildcard = MaterialClassesWildcard.Clone() as ItemFilter;
            return result;
        }

        public void GetError(ErrorInfo info)
        {
            // The row fails only when the destination is empty and the class filter is Nothing
            // together. Example: a destination with a Nothing filter passes, and so does an empty
            // destination with the default All filter.
            info.ErrorType = ErrorType.None;
            if ((String.IsNullOrEmpty(DestinationLocationName)) && (MaterialClassesWildcard.Equals(FilterHelper.Nothing)))
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoLocationOrMaterial);
            }
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // Each of the three text cells is flagged when null or empty; TargetValue is flagged
            // even when thresholds are given.
            info.ErrorType = ErrorType.None;

            if (propertyName == "DestinationLocationName")
            {
                if (String.IsNullOrEmpty(DestinationLocationName))
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
            }
            else if (propertyName == "TargetCode")
            {
                if (String.IsNullOrEmpty(TargetCode))
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
            }
            else if (propertyName == "TargetValue")
            {
                if (String.IsNullOrEmpty(TargetValue))
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
            }
        }

        #endregion

        
    }
}
