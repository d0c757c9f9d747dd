/*
 * Assigns the attribute named Property the text Value for locations accepted by a location filter.
 * The filter reads as FilterHelper.Nothing while unset and is also exposed to the base class
 * through the LocationItemFilter override. IsIncluded asks that same filter about a given
 * location. Property and Value read as empty strings when null, so callers and the cell checks
 * never see null. Clone, GetError and GetPropertyError are virtual, so derived rules can extend
 * them.
 */
using System;
using System.Linq.Expressions;
using MineSched.Util;
using MineSched.Util.Localization;
using DevExpress.XtraEditors.DXErrorProvider;

namespace MineSched.Model
{
    [Serializable]
    public class ProductionPropertyRule : HasDateOrEvent, ICloneable, IDXDataErrorInfo
    {
        private ItemFilter locationsWildcard;

        public ItemFilter LocationsWildcard
        {
            get
            {
                return locationsWildcard ?? FilterHelper.Nothing;
            }
            set
            {
                locationsWildcard = value;
            }
        }


        /// <summary>
        /// Gives the base class the same filter object that IsIncluded uses.
        /// </summary>
        public override ItemFilter LocationItemFilter
        {
            get { return LocationsWildcard; }
        }

        private String property;
        private String value;

        /// <summary>
        /// Attribute name
        /// </summary>
        public String Property
        {
            get { return property ?? string.Empty; }
            set { property = value; }
        }

        /// <summary>
        /// Value for the attribute
        /// </summary>
        public String Value
        {
            get { return (this.value ?? string.Empty); }
            set { this.value = value; }
        }

        /// <summary>
        /// Membership rests entirely on LocationsWildcard.AcceptItem.
        /// </summary>
        public bool IsIncluded(LocationDefinition location)
        {
            return LocationsWildcard.AcceptItem(location);
        }

        #region Clone, GetError, GetPropertyError

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public virtual Object Clone()
        {
            // After the memberwise copy, the location filter is replaced with its own clone so the
            // two rules stop sharing it; the strings are immutable and need no copy.
            var result = MemberwiseClone() as ProductionPropertyRule;
            result.ClearPropertyChanged();
            result.LocationsWildcard = LocationsWildcard.Clone() as ItemFilter;
            return result;
        }

        /// <summary>
        /// No row-level check; the cell checks below hold all validation.
        /// </summary>
        public virtual void GetError(ErrorInfo info)
        {
        }

        public virtual void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // Reset first so a passing cell reports no error. Because the getters turn null into
            // empty, IsNullOrEmpty here amounts to an empty-string test.
            info.ErrorType = ErrorType.None;

            if (propertyName == "Property")
            {
                if (String.IsNullOrEmpty(Property))
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
            }
            else if (propertyName == "Value")
            {
                if (String.IsNullOrEmpty(Value))
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
            }
        }

        #endregion
    }
}
