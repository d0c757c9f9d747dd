/*
 * Base class for geological model sources built on string models. The constructor creates a
 * StringModelReference for the given schedule, and Model re-exposes the base model typed as that
 * reference. Two field-name settings raise a change notification only when the value actually
 * differs. AssignFrom copies those two settings after the base class has copied its own.
 */
using MineSched.Model.GeoData;

namespace MineSched.Model
{
    public abstract class StringModelSource : GeologicalModelSource
    {
        public StringModelSource(ScheduleDefinition schedule)
        {
            this.Model = new StringModelReference(schedule);
        }

        /// <summary>
        /// Hides the base property with a typed view. Reading returns null if the base holds a
        /// model of another type.
        /// </summary>
        public new StringModelReference Model
        {
            get { return base.Model as StringModelReference; }
            set { base.Model = value; }
        }

        public override string Summary
        {
            // Always empty for these sources.
            get { return ""; }
        }

        public string MaterialDField
        {
            get { return _MaterialDField; }
            set
            {
                if (_MaterialDField != value)
                {
                    _MaterialDField = value;
                    RaisePropertyChanged("MaterialDField");
                }

            }
        }
        private string _MaterialDField;

        public string VolumeAdjustmentDField
        {
            get { return _VolumeAdjustmentDField; }
            set
            {
                if (_VolumeAdjustmentDField != value)
                {
                    _VolumeAdjustmentDField = value;
                    RaisePropertyChanged("VolumeAdjustmentDField");
                }
            }
        }
        private string _VolumeAdjustmentDField;
        
        /// <summary>
        /// Assigns the from other. Note that model and schedule are preserved
        /// </summary>
        /// <param name="other">The other source.</param>
        public override void AssignFrom(GeologicalModelSource other)
        {
            base.AssignFrom(other);
            // other must be a StringModelSource. Otherwise othersource is null and the reads below
            // throw NullReferenceException.
            var othersource = other as StringModelSource;

            this.MaterialDField = othersource.MaterialDField;
            this.VolumeAdjustmentDField = othersource.VolumeAdjustmentDField;
        }
    }
}
