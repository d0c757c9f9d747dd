/*
 * Models one priority row: a location filter, a resource filter, a date-or-event delay inherited
 * from HasDateOrEvent, and one value per priority level of a shared PriorityColumns. The values
 * live in a fixed ten-slot array that starts at 100 in every slot. Priority through Priority10 all
 * write through SetPriorityValue, so they share its range and change-threshold rules, while
 * Priorities returns only as many values as there are named columns. One static flag turns change
 * notification on or off for every instance, and grid validation warns when either filter is
 * Nothing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Util.Localization;
using MineSched.Model.Properties;

namespace MineSched.Model {

    /// <summary>
    /// Priority definitions have concrete locations (not wildcard named) and do not have resources.
    /// The calling code (grid view) makes a list of resources that have this combination.
    /// </summary>
    public class PriorityDefinition : HasDateOrEvent, IDXDataErrorInfo, ICloneable {
        public static readonly int DefaultPriority = 100;
        public static readonly decimal MinValue = 0.000001M;

        /// <summary>
        /// Always sized to MaxColumnCount no matter how many columns are named, so values for
        /// unnamed levels are kept.
        /// </summary>
        private readonly decimal[] priorityValues;
        /// <summary>
        /// Static and initially true, so switching it affects every PriorityDefinition at once.
        /// </summary>
        private static bool raiseEventsFlag = true;

        public static bool RaiseEventsFlag {
            get { return raiseEventsFlag; }
            set { raiseEventsFlag = value; }
        }

        public PriorityDefinition(PriorityColumns columns) {
            // Held by reference, so renaming or trimming levels elsewhere changes
            // PriorityLevelNames and Priorities here.
            this.columns = columns;
            this.priorityValues = new decimal[PriorityColumns.MaxColumnCount];

            for (var i = 0; i < PriorityColumns.MaxColumnCount; i++) {
                this.priorityValues[i] = (decimal)PriorityDefinition.DefaultPriority;
            }
        }

        PriorityColumns columns;
        public PriorityColumns Columns {
            get { return this.columns; }
        }

        public string[] PriorityLevelNames {
            get { return this.columns.Names; }
        }

        /// <summary>
        /// Normally this value will same as organisation setting, but if a column (level) is deleted, then this value
        /// will be updated earlier than the organisation setting.
        /// </summary>
        public int CurrentPriorityColumnsCount {
            get { return this.columns.Count; }
        }

        ItemFilter locationWildcard;
        /// <summary>
        /// 'Where' for the priority definition
        /// This is really an 'ItemFilter' but we only have the one default level of remote named filter (wildcard), so simplifying received wisdom
        /// Minimum '?'
        /// </summary>
        public ItemFilter LocationWildcard {
            // An unset location reads as FilterHelper.Nothing, which GetPropertyError reports as a
            // warning.
            get { return this.locationWildcard ?? FilterHelper.Nothing; }
            set {
                // Compares against the effective value, so assigning Nothing to an unset filter
                // stores nothing and raises no event.
                if (!this.LocationWildcard.Equals(value)) {
                    this.locationWildcard = value;
                    if (this.RaiseEvents()) {
                        this.RaisePropertyChanged("LocationWildcard");
                    }
                }
            }
        }

        public override ItemFilter LocationItemFilter {
            get { return LocationWildcard; }
        }

        ItemFilter resourceWildcard;
        /// <summary>
        /// 'What' for the priority definition
        /// </summary>
        public ItemFilter ResourceWildcard {
            // An unset resource filter reads as All, unlike the location filter, so a new row
            // matches every resource.
            get { return this.resourceWildcard ?? FilterHelper.All; }
            set {
                // Unlike LocationWildcard, there is no equality check here, so every assignment
                // raises a change notification.
                this.resourceWildcard = value;
                if (this.RaiseEvents()) {
                    this.RaisePropertyChanged("ResourceWildcard");
                }
            }
        }

        [DefaultValue(typeof(decimal), "100")]
        public decimal Priority {
            get { return this.priorityValues[0]; }
            set {
                this.SetPriorityValue(0, value);
                // Raised even when SetPriorityValue rejected the value; when the value did change,
                // SetPriorityValue has already raised "Priority" once.
                if (this.RaiseEvents()) {
                    this.RaisePropertyChanged("Priority");
                }
            }
        }

        [DefaultValue(typeof(decimal), "100")]
        public decimal Priority2 {
            get { return this.priorityValues[1]; }
            set { this.SetPriorityValue(1, value); }
        }

        [DefaultValue(typeof(decimal), "100")]
        public decimal Priority3 {
            get { return this.priorityValues[2]; }
            set { this.SetPriorityValue(2, value); }
        }

        [DefaultValue(typeof(decimal), "100")]
        public decimal Priority4 {
            get { return this.priorityValues[3]; }
            set { this.SetPriorityValue(3, value); }
        }

        [DefaultValue(typeof(decimal), "100")]
        public decimal Priority5 {
            get { return this.priorityValues[4]; }
            set { this.SetPriorityValue(4, value); }
        }

        [DefaultValue(typeof(decimal), "100")]
        public decimal Priority6 {
            get { return this.priorityValues[5]; }
            set { this.SetPriorityValue(5, value); }
        }

        [DefaultValue(typeof(decimal), "100")]
        public decimal Priority7 {
            get { return this.priorityValues[6]; }
            set { this.SetPriorityValue(6, value); }
        }

        [DefaultValue(typeof(decimal), "100")]
        public decimal Priority8 {
            get { return this.priorityValues[7]; }
            set { this.SetPriorityValue(7, value); }
        }

        [DefaultValue(typeof(decimal), "100")]
        public decimal Priority9 {
            get { return this.priorityValues[8]; }
            set { this.SetPriorityValue(8, value); }
        }

        [DefaultValue(typeof(decimal), "100")]
        public decimal Priority10 {
            get { return this.priorityValues[9]; }
            set { this.SetPriorityValue(9, value); }
        }

        public decimal[] Priorities {
            get {
                if (this.priorityValues == null) {
                    return new decimal[0];
                }
                // Trimmed to the named levels: with three columns named, only the first three of
                // the ten stored values are returned.
                return this.priorityValues.Take(CurrentPriorityColumnsCount).ToArray();
            }
        }

        public void SetPriorityValue(int index, decimal newValue) {
            // Out-of-range indexes are ignored silently.
            if (index >= 0 && index < this.priorityValues.Length) {
                var priority = this.priorityValues[index];

                // Zero and negative values are rejected, and so are changes of 0.0005 or less.
                // With 100 stored, setting 100.0004 keeps 100, but setting 100.001 is stored.
                if ((newValue > 0) && (Math.Abs(newValue - this.priorityValues[index]) > 0.0005M)) {
                    this.priorityValues[index] = newValue;

                    if (this.RaiseEvents() && (priority != newValue)) {
                        // Index 0 maps to "Priority", index 1 to "Priority2" and so on, matching
                        // the property names.
                        this.RaisePropertyChanged("Priority" + (index == 0 ? string.Empty : (index + 1).ToString(CultureInfo.InvariantCulture)));
                    }
                }
            }
        }

        public decimal GetPriorityValue(int index) {
            decimal value;

            // Unlike SetPriorityValue, which ignores a bad index, this throws for any index
            // outside 0 to 9.
            if (index >= 0 && index < this.priorityValues.Length) {
                value = this.priorityValues[index];
            } else {
                throw new IndexOutOfRangeException();
            }

            return value;
        }

        public void GetError(ErrorInfo info) {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info) {
            // Starts from no error. Only LocationWildcard or ResourceWildcard equal to
            // FilterHelper.Nothing gives a warning, and any other property name leaves no error.
            info.ErrorType = ErrorType.None;
            if (propertyName == "LocationWildcard" && LocationWildcard.Equals(FilterHelper.Nothing)) {
                info.ErrorType = ErrorType.Warning;
                info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
            } else if (propertyName == "ResourceWildcard" && ResourceWildcard.Equals(FilterHelper.Nothing)) {
                info.ErrorType = ErrorType.Warning;
                info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
            }
        }

        #region ICloneable Members

        public PriorityDefinition Clone() {
            // The copy shares the same PriorityColumns object and does not get its own.
            var newObject = new PriorityDefinition(Columns);
            newObject.ClearPropertyChanged();  // keep the changed flag of new object default to false
            newObject.Active = this.Active;
            // clone the filter so that wildcard (INamedObject) references can be updated independently
            newObject.LocationWildcard = (this.LocationWildcard.Clone() as ItemFilter);
            newObject.ResourceWildcard = (this.ResourceWildcard.Clone() as ItemFilter);
            newObject.DateOrEvent = DateOrEvent.Clone();
            newObject.DateOrEventLag = DateOrEventLag;
            // Comments are not carried over, so the copy starts with blank comments.
            newObject.Comments = String.Empty;
            // Copies all ten slots, including those beyond the named columns. Slots still at 100
            // are skipped by SetPriorityValue, because the new object already holds that value.
            for (int i = 0; i < this.priorityValues.Length; i++) {
                newObject.SetPriorityValue(i, GetPriorityValue(i));
            }
            return newObject;
        }

        object ICloneable.Clone() {
            return this.Clone();
        }

        #endregion // ICloneable Members

        protected override bool RaiseEvents() {
            // Uses only the shared static flag, not any per-instance state.
            return PriorityDefinition.RaiseEventsFlag;
        }
    }
}
