using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Util;
using MineSched.Util.Localization;
using System.Collections.Generic;

namespace MineSched.Model
{    
    /// <summary>
    /// This data defines the routing rules for routers. Each row specifies a source location and some number of destinations with a priority or ratio to each.
    /// </summary>
    [System.Serializable]
    public class MaterialMovementRule : HasDateOrEvent, IDXDataErrorInfo, System.ICloneable, IHasUserOrder
    {
        /// <summary>
        /// New rows match all material classes and start with a ratio of 1. The source and
        /// destination are left empty and are reported as warnings by GetPropertyError.
        /// </summary>
        public MaterialMovementRule()
        {
            // New rows get default values.
            MaterialClassesWildcard = FilterHelper.All;
            RatioOrPriority = DEFAULT_RATIO_OR_PRIORITY;
        }

        public ItemFilter SourceLocationWildcard
        {
            get
            {
                // Unset means matching nothing, unlike material classes, which default to matching
                // all.
                return _SourceLocationWildcard ?? FilterHelper.Nothing;
            }
            set
            {
                _SourceLocationWildcard = value;
                RaisePropertyChanged("SourceLocationWildcard");
            }
        }
        private ItemFilter _SourceLocationWildcard;

        [DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
        public ItemFilter MaterialClassesWildcard
        {
            get { return _MateralClassesWildcard ?? FilterHelper.All; }
            set
            {
                _MateralClassesWildcard = value;
                RaisePropertyChanged("MaterialClassesWildcard");
            }
        }
        private ItemFilter _MateralClassesWildcard;

        public IMaterialHolder DestinationLocation
        {
            get { return _DestinationLocation; }
            set
            {
                _DestinationLocation = value;
                RaisePropertyChanged("DestinationLocation");
            }
        }
        private IMaterialHolder _DestinationLocation;
        private ItemFilter haulageRouteWildcard;

        public ItemFilter HaulageRouteWildcard
        {
            get
            {
                // A filter whose text is empty or whitespace is treated like null and reads back
                // as Nothing.
                if (haulageRouteWildcard == null || string.IsNullOrWhiteSpace(haulageRouteWildcard.ToString()))
                {
                    return FilterHelper.Nothing;
                }
                return haulageRouteWildcard;
            }
            set
            {
                haulageRouteWildcard = value;
                // The event name differs from the property name HaulageRouteWildcard, so bindings
                // listening for the property name are not told of the change.
                RaisePropertyChanged("HaulageRouteFilter");
            }
        }

        /// <summary>
        /// The relative proportion or priority that material movement records are routed here to compared to other rows. 
        /// Example: Given rows with RatioOrPriority 0.2 and 0.3, 2/5ths of matched movement records will be routed to the 
        /// destination on the first row, and 3/5ths to the second row.
        /// </summary>
        [DefaultValue(typeof(decimal), "1")]
        public decimal RatioOrPriority
        {
            get { return _RatioOrPriority; }
            set
            {
                _RatioOrPriority = value;
                RaisePropertyChanged("RatioOrPriority");
            }
        }
        private decimal _RatioOrPriority;

        public static readonly decimal DEFAULT_RATIO_OR_PRIORITY = 1m;

        /// <summary>
        /// Names of the production properties that limit the amount and load units a rule moves.
        /// </summary>
        public const string MIN_AMOUNT = "MIN_AMOUNT";
        public const string LOAD_UNITS = "LOAD_UNITS";
        public const string MAX_AMOUNT = "MAX_AMOUNT";

        /// <summary>
        /// The name of the destination holder, null when none is set.
        /// </summary>
        public string DestinationLocationName { get { return DestinationLocation == null ? null : DestinationLocation.Name; } }

        /// <summary>
        /// Names (or wildcards) of the holders that preview, ore, waste and reclaimed material of
        /// this rule go to; blank means no destination for that material type.
        /// </summary>
        public string PreviewDestination { get; set; }
        public string OreDestination { get; set; }
        public string WasteDestination { get; set; }
        public string ReclaimDestination { get; set; }

        /// <summary>
        /// Evaluates the material classes filter against a schedule's material classes.
        /// </summary>
        public MaterialClassesEvaluator MaterialClassesEvaluator { get { return new MaterialClassesEvaluator(MaterialClassesWildcard); } }

        #region IDXDataErrorInfo Members

        public void GetError(ErrorInfo info)
        {
        }
        
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // Missing source or destination only produces a warning, so incomplete rows can still
            // be kept.
            info.ErrorType = ErrorType.None;
            
            if (propertyName == "SourceLocationWildcard")
            {
                if (SourceLocationWildcard.Equals(FilterHelper.Nothing))
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Model.Properties.Resources.InvalidGridRow_NoTextValue);
                }
            }
            else if (propertyName == "DestinationLocation")
            {
                if (this.DestinationLocation == null)
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Model.Properties.Resources.InvalidGridRow_NoTextValue);
                }
            }
        }
        #region IHasUserOrder Members

        public decimal? UserOrder { get; set; }

        #endregion

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The clone's change listeners are cleared before the filters are reassigned, so the
            // reassignment does not notify the source row's subscribers.
            MaterialMovementRule instance = this.MemberwiseClone() as MaterialMovementRule;

            instance.ClearPropertyChanged();
            // Getters are used, so a null filter clones as Nothing, or All for material classes,
            // and that value is stored explicitly on the copy.
            instance.SourceLocationWildcard = this.SourceLocationWildcard.Clone() as ItemFilter;
            instance.MaterialClassesWildcard = this.MaterialClassesWildcard.Clone() as ItemFilter;
            instance.HaulageRouteWildcard = this.HaulageRouteWildcard.Clone() as ItemFilter;
            return instance;
        }

        #endregion
        /// <summary>
        /// Ratio, haulage route, user order and date or event are ignored. Two rows differing only
        /// in those count as duplicates.
        /// </summary>
        public static System.Collections.Generic.IEqualityComparer<MaterialMovementRule> SameSourceDestinationAndMaterial = new SourceDestinationAndMaterialComparer();
    }

    internal class SourceDestinationAndMaterialComparer: System.Collections.Generic.IEqualityComparer<Model.MaterialMovementRule>
    {
        public bool Equals(Model.MaterialMovementRule x, Model.MaterialMovementRule y)
        {
            // The destination is compared by reference, so two equal but separate destination
            // objects count as different rows.
            return object.ReferenceEquals(x.DestinationLocation, y.DestinationLocation)
                && x.SourceLocationWildcard.Equals(y.SourceLocationWildcard)
                && x.MaterialClassesWildcard.Equals(y.MaterialClassesWildcard);
        }

        public int GetHashCode(MaterialMovementRule obj)
        {
            // The destination is left out of the hash, so rows with the same filters but different
            // destinations share a bucket and are separated by Equals. The hash relies on equal
            // filters having equal ToString text.
            return obj.SourceLocationWildcard.ToString().GetHashCode() ^ obj.MaterialClassesWildcard.ToString().GetHashCode();
        }
    }
}
