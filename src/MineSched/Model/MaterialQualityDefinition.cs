/*
 * Holds the definition of one material quality: its code, how its values are weighted and
 * aggregated, how many decimals to show, and which attribute name it uses in each geological model
 * source. Setters normalise values and raise change notifications for grid binding.
 * IDXDataErrorInfo reports per-property warnings back to the editor. Clone produces an independent
 * copy with no subscribers and its own attribute dictionary.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Util.Localization;
using System.Linq.Expressions;
using System.ComponentModel;

namespace MineSched.Model
{
    [Serializable]
    public class MaterialQualityDefinition : INotifyPropertyChanged, ICloneable, IDXDataErrorInfo, IGenericValue, INamedObject
    {
        private string _Code;
        private ValueWeighting _WeightBy;
        private ValueAggregation _ReportBy;
        private int _DecimalPlaces;
        private string _Comments;
        private IDictionary<GeologicalModelSource, string> _ModelAttributes = new Dictionary<GeologicalModelSource, string>();

        public MaterialQualityDefinition()
        {
            Code = "";
            WeightBy = ValueWeighting.Mass;
            ReportBy = ValueAggregation.Average;
            // These defaults match the DefaultValue attributes on the properties below.
            DecimalPlaces = 3;
        }

        public string Code
        {
            get { return _Code; }
            set
            {
                // The code is stored only after passing through ScheduleDefinition.MakeSafeName.
                // Name returns Code, so listeners bound to Name are notified as well.
                _Code = ScheduleDefinition.MakeSafeName(value);

                RaisePropertyChanged("Code");
                RaisePropertyChanged("Name");
            }
        }

        [DefaultValue(typeof(ValueWeighting), "Mass")]
        public ValueWeighting WeightBy
        {
            get { return _WeightBy; }
            set
            {
                _WeightBy = value;
                RaisePropertyChanged("WeightBy");
            }
        }

        [DefaultValue(typeof(ValueAggregation), "Average")]
        public ValueAggregation ReportBy
        {
            get { return _ReportBy; }
            set
            {
                _ReportBy = value;
                RaisePropertyChanged("ReportBy");
            }
        }

        [DefaultValue(3)]
        public int DecimalPlaces
        {
            // The value is clamped to 0..6 on both get and set, so setting 9 stores 6 and setting
            // -2 stores 0. The getter also clamps any field value that did not come through the
            // setter.
            get { return Math.Max(0, Math.Min(6, _DecimalPlaces)); }
            set
            {
                _DecimalPlaces = Math.Max(0, Math.Min(6, value));
                RaisePropertyChanged("DecimalPlaces");
            }
        }

        public string Comments
        {
            get { return _Comments; }
            set
            {
                _Comments = value;
                RaisePropertyChanged("Comments");
            }
        }

        /// <summary>
        /// There is no setter, but the returned dictionary is mutable, so callers edit the
        /// attributes in place.
        /// </summary>
        public IDictionary<GeologicalModelSource, string> ModelAttributes
        {
            get { return _ModelAttributes; }
        }

        private void AssignModelAttributes(MaterialQualityDefinition from)
        {
            // The copy gets a fresh dictionary, so adding or removing attributes on one instance
            // does not affect the other.
            _ModelAttributes = new Dictionary<GeologicalModelSource, string>();
            foreach (var item in from.ModelAttributes)
            {
                _ModelAttributes[item.Key] = item.Value;
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public object Clone()
        {
            // MemberwiseClone also copies the event field. Clearing it stops the clone from
            // notifying the original's subscribers, and the attribute dictionary is then replaced
            // with a separate copy.
            var clone = (MaterialQualityDefinition)MemberwiseClone();
            clone.PropertyChanged = null;
            clone.AssignModelAttributes(this);
            return clone;
        }

        #region IDXDataErrorInfo Members

        /// <summary>
        /// No row-level error is reported; validation happens only per property.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
            // do nothing
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // The error type is reset first, so any property without a problem reports no error.
            info.ErrorType = ErrorType.None;
            if (propertyName == "Code")
            {
                if (String.IsNullOrEmpty(Code))
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format( () => Properties.Resources.InvalidGridRow_NoTextValue );
                }
                else if (Code.Contains(" "))
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format( () => Properties.Resources.InvalidGridRow_FieldHasSpaces );
                }
            }
            else if (propertyName == "WeightBy")
            {
                // Average reporting with no weighting is flagged. This check runs only when
                // WeightBy is queried.
                if (ReportBy == ValueAggregation.Average && WeightBy == ValueWeighting.None)
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format( () => Properties.Resources.InvalidGridRow_InvalidQualityWeighting );
                }
            }
        }

        #endregion

        #region INamedObject Members

        /// <summary>
        /// Name has no storage of its own and always equals Code.
        /// </summary>
        public string Name
        {
            get { return Code; }
        }

        #endregion
    }
}
