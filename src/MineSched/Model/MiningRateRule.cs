using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Maths;
using MineSched.Model.Activities;
using MineSched.Util.Localization;

namespace MineSched.Model {
    /// <summary>
    /// Base for rate rules edited in a grid; subclasses report per-cell errors through
    /// GetPropertyError.
    /// </summary>
    public abstract class MiningRateRule : HasDateOrEvent, IDXDataErrorInfo, IHasUserOrder, ICloneable {
        public static readonly int MaximumParameterValue = 9999999;
        public static readonly int DEFAULT_PRIORITY = 100;


        private Activity activity = null;
        private ItemFilter _LocationWildcard;
        private ItemFilter _ResourceWildcard;
        private string _Parameter = null;
        private string _Value = null;
        private decimal? _Priority = null;
        private decimal length = 0;
        public MiningRateRule() {
            Priority = DEFAULT_PRIORITY;
        }

        public ItemFilter LocationWildcard {
            // A null filter reads as FilterHelper.Nothing, so validation can compare against
            // Nothing without null checks.
            get { return _LocationWildcard ?? FilterHelper.Nothing; }
            set {
                _LocationWildcard = value;
                RaisePropertyChanged("LocationWildcard");
            }
        }

        public override ItemFilter LocationItemFilter {
            get { return LocationWildcard; }
        }

        public ItemFilter ResourceWildcard {
            // Rules whose Parameter contains PRODFACT always report no resource filter, whatever
            // was stored.
            get { return IsProdFact ? FilterHelper.Nothing : _ResourceWildcard ?? FilterHelper.Nothing; }
            set {
                _ResourceWildcard = value;
                RaisePropertyChanged("ResourceWildcard");
            }
        }

        public Activity Activity {
            get { return activity; }
            set {
                activity = value;
                RaisePropertyChanged("Activity");
            }
        }

        public string Parameter {
            get { return _Parameter ?? string.Empty; }
            set {
                // Unlike the other setters this raises no change notification.
                _Parameter = value;
            }
        }

        public string Value {
            get { return _Value ?? string.Empty; }
            set {
                _Value = value;
                RaisePropertyChanged("Value");
            }
        }

        [DefaultValue(typeof(decimal), "100")]
        public decimal? Priority {
            get { return _Priority; }
            set {
                _Priority = value;
            }
        }

        /// <summary>
        /// Gets or sets the length along units needed.
        /// </summary>
        [DefaultValue(typeof(decimal), "0")]
        public decimal Length {
            get { return length; }
            set {
                // Stored rounded down to three decimals through double, e.g. 12.3459 becomes
                // 12.345.
                length = (decimal)((double)value).RoundDown(3);
                RaisePropertyChanged("Length");
            }
        }

        /// <summary>
        /// Property specific to MO(D). 
        /// From DB we already have them sorted but when we come back
        /// on the grid the Priority is '0' where it may have conflicts with other rules
        /// so thiris added to know what was the original sorting order.
        /// </summary>
        public decimal? UserOrder { get; set; }

        #region IDXDataErrorInfo Members

        /// <summary>
        /// By default, there are no errors reported, so do not override this
        /// method to return errors in the derrived class unless there
        /// are actual errors to report
        /// </summary>
        /// <param name="info"></param>
        public void GetError(ErrorInfo info) {
        }

        /// <summary>
        /// Called for each grid column by name; implementations must reset ErrorType, since the
        /// info object is reused.
        /// </summary>
        public abstract void GetPropertyError(string propertyName, ErrorInfo info);

        #endregion IDXDataErrorInfo Members

        public MiningRateRule Clone() {
            // Memberwise copy shares Activity and the strings; the filters are cloned below so
            // edits to them do not leak back.
            var clone = (MiningRateRule)MemberwiseClone();
            // Clearing handlers keeps listeners of the original from receiving the clone's change
            // events.
            clone.ClearPropertyChanged();
            // Reads through the getter, so a PRODFACT rule's clone gets a copy of Nothing rather
            // than its stored filter.
            clone.ResourceWildcard = ResourceWildcard.Clone() as ItemFilter;
            clone.LocationWildcard = LocationWildcard.Clone() as ItemFilter;
            return clone;
        }
        object ICloneable.Clone() {
            return Clone();
        }

        internal bool IsProdFact { get { return Parameter.Contains("PRODFACT"); } }
    }
}
