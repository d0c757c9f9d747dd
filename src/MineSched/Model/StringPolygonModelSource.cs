/*
 * Two concrete string model sources. One adds mass and volume field names. The other adds a height
 * field name plus density settings chosen through DensityType. Each Clone builds a fresh source
 * for the same schedule, then fills it through AssignFrom. AssignFrom chains up through
 * StringModelSource to the base class, so each level copies its own settings before the subclass
 * copies its fields. Most setters notify only on a real change; DensityType notifies on every
 * assignment.
 */
using MineSched.Model.GeoData;

namespace MineSched.Model
{
    public class StringCentroidModelSource : StringModelSource
    {
        public StringCentroidModelSource(ScheduleDefinition schedule)
            : base(schedule)
        {
        }

        public string MassDField
        {
            get { return _MassDField; }
            set
            {
                // Re-assigning the same name is silent; only a differing value stores and
                // notifies.
                if (_MassDField != value)
                {
                    _MassDField = value;
                    RaisePropertyChanged("MassDField");
                }

            }
        }
        private string _MassDField;

        public string VolumeDField
        {
            get { return _VolumeDField; }
            set
            {
                if (_VolumeDField != value)
                {
                    _VolumeDField = value;
                    RaisePropertyChanged("VolumeDField");
                }
            }
        }
        private string _VolumeDField;


        public override object Clone()
        {
            // The constructor gives the copy its own new StringModelReference for this source's
            // schedule, and AssignFrom then copies the settings onto it.
            var src = new StringCentroidModelSource(this.Model.Schedule);
            src.AssignFrom(this);
            return src;
        }

        /// <summary>
        /// Assigns the from other. Note that model and schedule are preserved
        /// </summary>
        /// <param name="other">The other source.</param>
        public override void AssignFrom(GeologicalModelSource other)
        {
            base.AssignFrom(other);
            // other must be a StringCentroidModelSource, or othersource is null and the reads
            // below throw. The base copies have already run by this point.
            var othersource = other as StringCentroidModelSource;

            this.MassDField = othersource.MassDField;
            this.VolumeDField = othersource.VolumeDField;
        }

    }

    public class StringPolygonModelSource : StringModelSource
    {
        /// <summary>
        /// The constructor never sets DensityType, so a new polygon source starts at DensityValue,
        /// the first member.
        /// </summary>
        public enum DensityTypeEnum
        {
            DensityValue,
            DensityDField,
            SGDensity,
        }

        public StringPolygonModelSource(ScheduleDefinition schedule)
            : base(schedule)
        {
        }

        public string HeightDField
        {
            get { return _HeightDField; }
            set
            {
                if (_HeightDField != value)
                {
                    _HeightDField = value;
                    RaisePropertyChanged("HeightDField");
                }
            }
        }
        private string _HeightDField;

        public DensityTypeEnum DensityType
        {
            get { return _DensityType; }
            set
            {
                // This setter has no equality check, so even assigning the current value raises
                // DensityType.
                _DensityType = value;
                RaisePropertyChanged("DensityType");
            }
        }
        private DensityTypeEnum _DensityType;

        public decimal? Density
        {
            get { return _Density; }
            set
            {
                // Lifted nullable comparison: null to null counts as unchanged, while null to 0
                // counts as a change and notifies.
                if (_Density != value)
                {
                    _Density = value;
                    RaisePropertyChanged("Density");
                }
            }
        }
        private decimal? _Density;

        public string DensityDField
        {
            get { return _DensityDField; }
            set
            {
                if (_DensityDField != value)
                {
                    _DensityDField = value;
                    RaisePropertyChanged("DensityDField");
                }
            }
        }
        private string _DensityDField;


        public override object Clone()
        {
            // Same cloning path as StringCentroidModelSource: a fresh source for this schedule,
            // then AssignFrom.
            var src = new StringPolygonModelSource(this.Model.Schedule);
            src.AssignFrom(this);
            return src;
        }

        /// <summary>
        /// Assigns the from other. Note that model and schedule are preserved
        /// </summary>
        /// <param name="other">The other source.</param>
        public override void AssignFrom(GeologicalModelSource other)
        {
            base.AssignFrom(other);
            var othersource = other as StringPolygonModelSource;

            // Each assignment raises its own notification in this order. DensityType notifies even
            // when the value is unchanged.
            this.Density = othersource.Density;
            this.DensityDField = othersource.DensityDField;
            this.DensityType = othersource.DensityType;
            this.HeightDField = othersource.HeightDField;
        }
    }
}
