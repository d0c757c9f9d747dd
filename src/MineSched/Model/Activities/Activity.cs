using System;

namespace MineSched.Model.Activities
{
    /// <summary>
    /// One activity of the activity setup (the mining activity or an ancillary one such as drilling
    /// or backfill), drawn on the activities canvas. How it is split and how resources share it are
    /// kept here; per-location amounts are in <see cref="ActivityLocationProperties"/>.
    /// </summary>
    public class Activity : CanvasItem, INamedObject
    {
        private ActivityType type = ActivityType.Custom;
        private string customName;
        private bool active = true;
        private bool equalResourceDistribution = true;
        private bool allowReducedRates = true;
        private bool allowResourceReallocation = true;
        private bool splittingEnabled;
        private ActivitySplitting splitting = ActivitySplitting.Polygon;
        private int splitByObjectCount = 1;
        private decimal splitByQuantityValue;
        private ActivitySplittingUnits splitByQuantityUnits = ActivitySplittingUnits.Mass;
        private string splitByQuantityUnitsUser = string.Empty;
        private decimal splitByPercentageValue = 50;
        private string comments;

        public ActivityType Type
        {
            get { return type; }
            set { if (type != value) { type = value; FirePropertyChanged("Type"); FirePropertyChanged("Name"); } }
        }

        /// <summary>
        /// The name the user gave; null when the activity goes by the name of its type.
        /// </summary>
        public string CustomName
        {
            get { return customName; }
            set { if (customName != value) { customName = value; FirePropertyChanged("CustomName"); FirePropertyChanged("Name"); } }
        }

        /// <summary>
        /// The custom name, or the type's name when there is none. Setting it sets the custom name.
        /// </summary>
        public string Name
        {
            get { return string.IsNullOrEmpty(customName) ? type.ToString() : customName; }
            set { CustomName = value; }
        }

        public bool Active
        {
            get { return active; }
            set { if (active != value) { active = value; FirePropertyChanged("Active"); } }
        }

        public bool EqualResourceDistribution
        {
            get { return equalResourceDistribution; }
            set { if (equalResourceDistribution != value) { equalResourceDistribution = value; FirePropertyChanged("EqualResourceDistribution"); } }
        }

        public bool AllowReducedRates
        {
            get { return allowReducedRates; }
            set { if (allowReducedRates != value) { allowReducedRates = value; FirePropertyChanged("AllowReducedRates"); } }
        }

        public bool AllowResourceReallocation
        {
            get { return allowResourceReallocation; }
            set { if (allowResourceReallocation != value) { allowResourceReallocation = value; FirePropertyChanged("AllowResourceReallocation"); } }
        }

        public bool SplittingEnabled
        {
            get { return splittingEnabled; }
            set { if (splittingEnabled != value) { splittingEnabled = value; FirePropertyChanged("SplittingEnabled"); } }
        }

        public ActivitySplitting Splitting
        {
            get { return splitting; }
            set { if (splitting != value) { splitting = value; FirePropertyChanged("Splitting"); } }
        }

        public int SplitByObjectCount
        {
            get { return splitByObjectCount; }
            set { if (splitByObjectCount != value) { splitByObjectCount = value; FirePropertyChanged("SplitByObjectCount"); } }
        }

        public decimal SplitByQuantityValue
        {
            get { return splitByQuantityValue; }
            set { if (splitByQuantityValue != value) { splitByQuantityValue = value; FirePropertyChanged("SplitByQuantityValue"); } }
        }

        public ActivitySplittingUnits SplitByQuantityUnits
        {
            get { return splitByQuantityUnits; }
            set { if (splitByQuantityUnits != value) { splitByQuantityUnits = value; FirePropertyChanged("SplitByQuantityUnits"); } }
        }

        /// <summary>
        /// The unit's name when <see cref="SplitByQuantityUnits"/> is User.
        /// </summary>
        public string SplitByQuantityUnitsUser
        {
            get { return splitByQuantityUnitsUser; }
            set { if (splitByQuantityUnitsUser != value) { splitByQuantityUnitsUser = value; FirePropertyChanged("SplitByQuantityUnitsUser"); } }
        }

        public decimal SplitByPercentageValue
        {
            get { return splitByPercentageValue; }
            set { if (splitByPercentageValue != value) { splitByPercentageValue = value; FirePropertyChanged("SplitByPercentageValue"); } }
        }

        public string Comments
        {
            get { return comments; }
            set { if (comments != value) { comments = value; FirePropertyChanged("Comments"); } }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
