/*
 * A user-defined parameter with a code, a weighting and a background value that is either a number
 * or a text, depending on Type. BackgroundValue is an untyped view that reads and writes
 * BackgroundNumber or BackgroundText according to the current Type. Switching Type changes which
 * value it shows but leaves both stored values untouched. ReportBy is fixed at Average. Only the
 * code is checked for grid errors.
 */
using System;
using MineSched.Util.Localization;
using MineSched.Model.Properties;

namespace MineSched.Model
{
    [Serializable]
    public class UserDefinedParameterDefinition : OptionalEntity, ICloneable, DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo, IGenericValue
    {
        /// <summary>
        /// These assignments go through the setters, leaving a numeric type, mass weighting, a
        /// background number of 0 and empty background text.
        /// </summary>
        public UserDefinedParameterDefinition()
        {
            this.Type = UserDefinedParameterType.Numeric;
            this.WeightBy = MineSched.Model.ValueWeighting.Mass;
            this.BackgroundNumber = 0;
            this.BackgroundText = string.Empty;
        }

        #region Columns...

        private string _Code;
        public string Code
        {
            get { return _Code; }
            set
            {
                // Compared after cleaning, so a value that MakeSafeName turns into the current
                // code raises nothing.
                string safeCode = ScheduleDefinition.MakeSafeName(value);
                if (_Code != safeCode)
                {

                    _Code = safeCode;
                    RaisePropertyChanged("Code");
                    RaisePropertyChanged("Name");
                }
            }
        }

        private ValueWeighting _WeightBy;
        [System.ComponentModel.DefaultValue(typeof(ValueWeighting), "Mass")]
        public ValueWeighting WeightBy
        {
            get { return _WeightBy; }
            set
            {
                if (_WeightBy != value)
                {
                    _WeightBy = value;
                    RaisePropertyChanged("WeightBy");
                }
            }
        }

        /// <summary>
        /// Always Average; the setter discards assignments.
        /// </summary>
        public ValueAggregation ReportBy
        {
            get { return ValueAggregation.Average; }
            set { }
        }

        private string backgroundText;
        [System.ComponentModel.DefaultValue("0")]
        public string BackgroundText
        {
            // Null is stored as empty by the setter and read back as empty, so callers never see
            // null.
            get { return backgroundText ?? string.Empty; }
            set
            {
                string val = value ?? string.Empty;
                // Compares against the normalised getter, so setting null over empty text raises
                // no notification.
                if(!string.Equals(BackgroundText, val))
                {
                    backgroundText = val;
                    RaisePropertyChanged("BackgroundText");
                }
            }
        }

        private decimal backgroundNumber;
        [System.ComponentModel.DefaultValue(typeof(decimal), "0")]
        public decimal BackgroundNumber
        {
            get { return backgroundNumber; }
            set
            {
                // Decimal equality ignores trailing zeros, so setting 1.0 over 1 is silent.
                if(BackgroundNumber != value)
                {
                    this.backgroundNumber = value;
                    RaisePropertyChanged("BackgroundNumber");
                }
            }
        }

        [System.ComponentModel.DefaultValue("0")]
        public object BackgroundValue
        {
            get 
            {
                // Any type other than Text reads the number, boxed as decimal.
                if(Type != UserDefinedParameterType.Text)
                {
                    return BackgroundNumber;
                }
                return BackgroundText;
            }
            set
            {
                // Captures the old value before either backing field changes, for the notification
                // test at the end.
                object old = BackgroundValue;
                if(Type == UserDefinedParameterType.Text)
                {
                    if(value != null)
                    {
                        BackgroundText = value.ToString();
                    }
                    else
                    {
                        BackgroundText = string.Empty;
                    }
                }
                else
                {
                    if(value != null)
                    {
                        decimal test;
                        // Parses the value's string form with the current culture. Where the
                        // decimal separator is a period, "2.5" gives 2.5, while "abc" fails and
                        // stores 0.
                        if(decimal.TryParse(value.ToString(), out test))
                        {
                            BackgroundNumber = test;
                        }
                        else
                        {
                            BackgroundNumber = 0;
                        }
                    }
                    else
                    {
                        BackgroundNumber = 0;
                    }
                }
                // For numeric types each getter call boxes a new decimal, so this test is true and
                // BackgroundValue is raised after every numeric set. For text, it is true when the
                // stored string instance differs.
                if(!object.ReferenceEquals(old, BackgroundValue))
                {
                    RaisePropertyChanged("BackgroundValue");
                }
            }
        }

        private UserDefinedParameterType type;
        [System.ComponentModel.DefaultValue(UserDefinedParameterType.Numeric)]
        public UserDefinedParameterType Type
        {
            get { return type; }
            set
            {
                if(Type != value)
                {
                    type = value;
                    RaisePropertyChanged("Type");
                    // BackgroundValue is raised as well because its getter switches between number
                    // and text when Type moves to or from Text.
                    RaisePropertyChanged("BackgroundValue");
                }
            }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The shallow copy is returned only after ClearPropertyChanged has been called on it.
            var clone = (this.MemberwiseClone() as UserDefinedParameterDefinition);
            clone.ClearPropertyChanged();
            return clone;
        }

        #endregion

        #region IDXDataErrorInfo Members
        
        /// <summary>
        /// No row-level error is reported.
        /// </summary>
        public void GetError(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {

        }

        public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // Only Code is validated: emptiness first, then spaces, each returning as soon as it
            // sets a warning. Every other property name reports none.
            info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.None;

            if (propertyName == "Code")
            {
                if (string.IsNullOrEmpty(Code))
                {
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
                    return;
                }

                if (Code.Contains(" "))
                {
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_FieldHasSpaces);
                    return;
                }

            }

        }


        #endregion

        #region IGenericValue Members

        /// <summary>
        /// Read-only alias of Code for IGenericValue; the Code setter raises Name together with
        /// Code.
        /// </summary>
        public string Name
        {
            get { return Code; }
        }

        #endregion
    }
}
