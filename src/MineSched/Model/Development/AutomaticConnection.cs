using System;

namespace MineSched.Model.Development {
    public class AutomaticConnection : OptionalEntity, ISequence, ICloneable {
        /// <summary>
        /// Defaults to false, so no property change events are raised until it is set.
        /// </summary>
        private static bool raiseEventsFlag;

        protected override bool RaiseEvents() {
            return AutomaticConnection.RaiseEventsFlag;
        }

        public static bool RaiseEventsFlag {
            get { return raiseEventsFlag; }
            set { raiseEventsFlag = value; }
        }

        public AutomaticConnection() {
        }

        /// <summary>
        /// The constructor writes fields directly, so negative distances and delays are not
        /// rejected and no events fire.
        /// </summary>
        public AutomaticConnection(Heading primary, double primaryDistanceAlong, double adjustment, Heading secondary, double openingLength, double primaryDelayDays, double secondaryDelayDays, string comments, bool active = true){
            this.primary = primary;
            this.primaryDistanceAlong = Math.Round(primaryDistanceAlong, 3);
            this.adjustment = Math.Round(adjustment,3);
            this.secondary = secondary;
            this.OpeningLength = Math.Round(openingLength, 3);
            this.primaryDelayDays = primaryDelayDays;
            this.secondaryDelayDays = secondaryDelayDays;
            this.Comments = comments;
            this.Active = active;
        }

        private double openingLength;
        public double OpeningLength{
            get { return openingLength; }
            set {
                // Negative lengths are ignored, as are changes within the Within00005 tolerance;
                // stored values are rounded to 3 decimals, e.g. 2.34567 becomes 2.346.
                if (value >= 0.0 && !Maths.Smidgen.Within00005.Equals(openingLength, value)) {
                    openingLength = Math.Round(value, 3);
                    if (this.RaiseEvents()) {
                        // The event name is the field name, not the property name, so bindings to
                        // OpeningLength may not see it.
                        this.RaisePropertyChanged("openingLength");
                    }
                }
            }
        }

        private double primaryDelayDays;
        public double DelayDays {
            get { return this.primaryDelayDays; }
            set {
                // Negative delays are ignored rather than clamped, and the delay is not rounded.
                if (value >= 0.0 && !Maths.Smidgen.Within00005.Equals(this.primaryDelayDays, value)) {
                    this.primaryDelayDays = value;
                    if (this.RaiseEvents()) {
                        this.RaisePropertyChanged("primaryDelayDays");
                    }
                }
            }
        }

        private double secondaryDelayDays;
        public double SecondaryDelayDays {
            get { return secondaryDelayDays; }
            set {
                if (value >= 0.0 && !Maths.Smidgen.Within00005.Equals(this.secondaryDelayDays, value)) {
                    this.secondaryDelayDays = value;
                    if (this.RaiseEvents()) {
                        this.RaisePropertyChanged("secondaryDelayDays");
                    }
                }
            }
        }

        private Heading primary;
        public Heading Primary {
            get { return primary; }
            set { primary = value; }
        }

        private double primaryDistanceAlong;
        public double PrimaryDistanceAlong {
            get { return primaryDistanceAlong; }
            set { primaryDistanceAlong = Math.Round(value, 3); }
        }

        private Heading secondary;
        public Heading Secondary {
            get { return secondary; }
            set { secondary = value; }
        }

        public double SecondaryDistanceAlong {
            // Always 0 and assignments are discarded; the connection only has a position along the
            // primary heading.
            get { return 0.0; }
            set { }
        }

        ISequenceNode ISequence.Primary {
            get { return Primary; }
            // A node that is not a Heading is stored as null.
            set { Primary = value as Heading; }
        }

        ISequenceNode ISequence.Secondary {
            get { return Secondary; }
            set { Secondary = value as Heading; }
        }

        private double adjustment;
        public double Adjustment {
            get { return this.adjustment; }
            set {
                if (!Maths.Smidgen.Within00005.Equals(this.adjustment, value)) {
                    this.adjustment = Math.Round(value, 3);
                    if (this.RaiseEvents()) {
                        this.RaisePropertyChanged("Adjustment");
                    }
                }
            }
        }

        /// <remarks>
        /// We need to know if an existing automatic connection should be discarded from the cache,
        /// underlying data in db when re-sequenced. It would be discarded if nobody has bothered to enter
        /// any 'real' data (which is the same as if we didn't bother creating it in the first place).
        /// </remarks>
        public bool ContainsUserEnteredData {
            // An inactive connection, a nonzero adjustment, a positive length or delay, or any
            // comment counts as user data.
            get { return !Active ||
                         !Maths.Smidgen.Within00005.Equals(Adjustment,0) ||
                         OpeningLength > 0 ||
                         DelayDays > 0 ||
                         SecondaryDelayDays > 0 ||
                         !string.IsNullOrEmpty(this.Comments); }
        }

        // 2014-08-08, when bulk loading to speed up lookups for data that doesn't usually change in the world,
        // should these ACs still take precendence over global/remote?  The fact is you can have more primaries
        // secondaries than the global even for the remote order, so they will always take precedence I think.
        // AS OF 2015-11-34 - ac changes get their own key because i've allowed wildcards of locations in fields/faces
        public string Key {
            get {
                // The key depends only on the two headings, so connections between the same pair
                // share a key.
                return NamedWildcardHelper.GetPrecedenceKey(Primary, Secondary);
            }
        }

        /// <summary>
        /// Headings and distance along are not copied; setters still apply their tolerance and
        /// non-negative checks.
        /// </summary>
        public void CopyUserEnteredValues(AutomaticConnection otherAutomaticConnection) {
            Active = otherAutomaticConnection.Active;
            Adjustment = otherAutomaticConnection.Adjustment;
            OpeningLength = otherAutomaticConnection.OpeningLength;
            DelayDays = otherAutomaticConnection.DelayDays;
            SecondaryDelayDays = otherAutomaticConnection.SecondaryDelayDays;
            Comments = otherAutomaticConnection.Comments;
        }

        #region ICloneable Members

        public AutomaticConnection Clone() {
            // Headings are shared with the source, not copied.
            var newObject = (AutomaticConnection)this.MemberwiseClone();
            newObject.ClearPropertyChanged();
            return newObject;
        }

        object ICloneable.Clone() {
            return this.Clone();
        }

        #endregion // ICloneable Members
    }
}
