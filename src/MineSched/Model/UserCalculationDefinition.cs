/*
 * A named user calculation made of a code and an expression, checked per property for a DevExpress
 * grid editor. The code passes through ScheduleDefinition.MakeSafeName on every set. Name is a
 * read-only alias of Code, so a code change notifies listeners of both.
 */
using System;
using MineSched.Util.Localization;
using MineSched.Model.Properties;

namespace MineSched.Model
{
    [Serializable]
    public class UserCalculationDefinition : OptionalEntity, ICloneable, DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo, INamedObject
    {
        private string _Code;
        public string Code
        {
            get { return _Code; }
            set
            {
                // Unlike UserDefinedParameterDefinition.Code, this setter has no equality check.
                // It notifies Code and Name even when the cleaned value is unchanged.
                _Code = ScheduleDefinition.MakeSafeName(value);

                RaisePropertyChanged("Code");
                RaisePropertyChanged("Name");
            }
        }

        private string _Expression;
        public string Expression
        {
            get { return _Expression; }
            set
            {
                _Expression = value;
                RaisePropertyChanged("Expression");
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            var clone = (this.MemberwiseClone() as UserCalculationDefinition);
            // MemberwiseClone copies every field by reference. ClearPropertyChanged is called on
            // the copy before it is returned.
            clone.ClearPropertyChanged();
            return clone;
        }

        #endregion

        #region IDXDataErrorInfo Members

        /// <summary>
        /// Reports no row-level error; validation here is per property only.
        /// </summary>
        public void GetError(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {

        }

        public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // Reset first, so any other property name, or a valid value, reports no error.
            info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.None;

            // An empty code is checked before spaces, so each call sets at most one of the two
            // warnings.
            if (propertyName == "Code")
            {
                if (string.IsNullOrEmpty(Code))
                {
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
                }
                else if (Code.Contains(" "))
                {
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_FieldHasSpaces);
                }
            }
            // Expression is only required to be non-empty; its content is not checked here.
            if (propertyName == "Expression")
            {
                if (string.IsNullOrEmpty(Expression))
                {
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
                }
            }
        }

        #endregion

        #region IGenericValue Members

        /// <summary>
        /// Read-only alias of Code; the Code setter also raises Name.
        /// </summary>
        public string Name
        {
            get { return Code; }
        }

        #endregion
    }
}
