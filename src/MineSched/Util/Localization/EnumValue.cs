/*
 * Holds one enum member as its type, name, boxed value and display text, and is the object
 * EnumLocalizer caches and returns. If DataValue was not supplied, it is parsed from the name on
 * first read. DisplayValue falls back to the name until a localized text is set. The Update
 * methods fill DisplayValue through EnumLocalizer, defaulting to the current thread's UI culture
 * and RuntimeResourceManager.Default. ToString returns DisplayValue, so bound controls show the
 * localized text.
 */
using System;
using System.Globalization;
using System.Resources;
using MineSched.Util.RuntimeResources;
using System.Threading;

namespace MineSched.Util.Localization
{
    public class EnumValue
    {
        private Type _Type;
        private string _StringValue;
        private string _DisplayValue;
        private object _DataValue;

        public EnumValue(Type type, string stringValue, string displayValue, object dataValue)
        {
            _Type = type;
            _StringValue = stringValue;
            _DisplayValue = displayValue;
            _DataValue = dataValue;
        }

        public Type EnumType
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        public string StringValue
        {
            get
            {
                return _StringValue;
            }
            set
            {
                _StringValue = value;
            }
        }

        /// <summary>
        /// Once parsed, the value is kept, so changing EnumType or StringValue afterwards does not
        /// change DataValue.
        /// </summary>
        public object DataValue
        {
            get
            {
                if (_DataValue == null)
                {
                    _DataValue = Enum.Parse(_Type, _StringValue);
                }
                return _DataValue;
            }
        }

        public string DisplayValue
        {
            get
            {
                // Setting null makes the plain member name the shown text again.
                return _DisplayValue ?? StringValue;
            }
            set
            {
                _DisplayValue = value;
            }
        }

        public void UpdateLocalizedDisplayValue (ResourceManager manager, CultureInfo culture = null, RuntimeResourceManager runtimeManager = null)
        {
            culture = culture ?? Thread.CurrentThread.CurrentUICulture;
            runtimeManager = runtimeManager ?? RuntimeResourceManager.Default;
            DisplayValue = EnumLocalizer.GetEnumDisplayValue(EnumType, DataValue, culture, manager, runtimeManager);
        }

        /// <summary>
        /// typeSuffix selects the variation key, as in EnumLocalizer.GetEnumDisplayValue.
        /// </summary>
        public void UpdateLocalizedDisplayValue(ResourceManager manager, string typeSuffix, CultureInfo culture = null, RuntimeResourceManager runtimeManager = null)
        {
            culture = culture ?? Thread.CurrentThread.CurrentUICulture;
            runtimeManager = runtimeManager ?? RuntimeResourceManager.Default;
            DisplayValue = EnumLocalizer.GetEnumDisplayValue(EnumType, typeSuffix, DataValue, culture, manager, runtimeManager);
        }

        public override string ToString()
        {
            return DisplayValue;
        }
    }
}
