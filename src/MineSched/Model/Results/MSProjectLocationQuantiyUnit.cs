/*
 * Pairs a location filter with a quantity unit name as one editable grid row. It reports per-cell
 * errors when the filter matches nothing or the unit is empty. Clone gives an independent copy of
 * the filter.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using MineSched.Util.Localization;

namespace MineSched.Model.Results
{
    // 359 Small Change Request 131024 
    [Serializable]
    public class MSProjectLocationQuantiyUnit : IDXDataErrorInfo, ICloneable
    {
        private ItemFilter _Location;
        private string _QuantityUnit;

        public ItemFilter Location
        {
            // A null field reads as FilterHelper.Nothing, so an unset location always fails the
            // Location check below.
            get { return _Location ?? FilterHelper.Nothing; }
            set { _Location = value; }
        }

        public string QuantityUnit
        {
            get { return _QuantityUnit; }
            set { _QuantityUnit = value; }
        }


        #region IDXDataErrorInfo Members

        public void GetError(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            info.ErrorType = ErrorType.None;
            if (propertyName == "Location")
            {                
                if (Location.Equals(FilterHelper.Nothing))
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
            }
            else if(propertyName == "QuantityUnit")
            {
                if (string.IsNullOrEmpty(QuantityUnit))
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
            }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            MSProjectLocationQuantiyUnit l = this.MemberwiseClone() as MSProjectLocationQuantiyUnit;
            // The filter is cloned because MemberwiseClone would share it. Going through the
            // getter means a null field becomes a clone of FilterHelper.Nothing.
            l.Location = Location.Clone() as ItemFilter;
            return l;
        }

        #endregion
    }
}
