/*
 * Maps enum members to display text and to resource keys, and decodes those keys again.
 * EnsureCached builds, once per enum type and under a lock, a table of EnumValue objects keyed by
 * each member's integer value. The lookup and list methods hand out those shared objects, and the
 * list methods write each one's DisplayValue. A display text is read from the ResourceManager
 * under the key built by GetEnumResourceName, a runtime resource overrides it when one is found,
 * and the member name plus '*' is the last resort.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;
using MineSched.Util.RuntimeResources;

namespace MineSched.Util.Localization
{
    public static class EnumLocalizer
    {
        /// <summary>
        /// An empty variation is treated like null by both name builders, so the plain keys with no
        /// variation part are used.
        /// </summary>
        public static IList<EnumValue> GetEnumDisplayValues(Type EnumType,
                                                            CultureInfo culture,
                                                            ResourceManager manager,
                                                            RuntimeResourceManager runtimeManager)
        {
            return GetEnumDisplayValues(EnumType, "", culture, manager, runtimeManager);
        }

        private static object _CachedEnumLock = new object ();
        /// <summary>
        /// One table per enum type, filled on first use and never cleared; every access goes
        /// through _CachedEnumLock.
        /// </summary>
        private static Dictionary<Type, Dictionary<int, EnumValue>> _CachedEnums = new Dictionary<Type, Dictionary<int, EnumValue>>();
        /// <summary>
        /// Builds the table on first request. Each member is keyed by its value cast to int, so
        /// aliases sharing a number become one entry. The dictionary itself is returned, so callers
        /// enumerate it outside the lock.
        /// </summary>
        private static Dictionary<int, EnumValue> EnsureCached (Type enumType)
        {
            lock (_CachedEnumLock)
            {
                if (!_CachedEnums.ContainsKey(enumType))
                {
                    Dictionary<int, EnumValue> d = new Dictionary<int, EnumValue> ();
                    foreach (var v in Enum.GetValues(enumType))
                    {
                        string name = Enum.GetName (enumType, v);
                        d[(int)v] = new EnumValue(enumType, name, null, v);
                    }
                    _CachedEnums[enumType] = d;
                }
                return _CachedEnums[enumType];
            }
        }

        /// <summary>
        /// Matches on enumValue.ToString(), so a value that is not exactly one named member returns
        /// null; for example, an undefined number prints as digits.
        /// </summary>
        public static EnumValue GetEnumValue<T>(T enumValue)
        {
            return GetEnumValue (typeof (T), enumValue.ToString ());
        }

        /// <summary>
        /// Linear scan comparing StringValue with ordinal equality; returns null when no member has
        /// that name.
        /// </summary>
        public static EnumValue GetEnumValue (Type enumType, string valueName)
        {
            var allValues = EnsureCached (enumType);
            foreach (EnumValue v in allValues.Values)
            {
                if (v.StringValue == valueName)
                {
                    return v;
                }
            }
            return null;
        }

        /// <summary>
        /// Lists every member, using typeSuffix as the variation. The items are the cached
        /// instances, so the DisplayValue set here stays on them for every later caller until it is
        /// overwritten.
        /// </summary>
        public static IList<EnumValue> GetEnumDisplayValues(Type EnumType,
                                                            string typeSuffix,
                                                            CultureInfo culture,
                                                            ResourceManager manager,
                                                            RuntimeResourceManager runtimeManager)
        {
            List<EnumValue> list = new List<EnumValue>();
            var allValues = EnsureCached (EnumType);
            foreach (EnumValue v in allValues.Values)
            {
                v.DisplayValue = GetEnumDisplayValue(EnumType, typeSuffix, v.DataValue, culture, manager, runtimeManager);
                list.Add(v);
            }
            return list;
        }

        /// <summary>
        /// Keeps only members whose boxed value equals one in values, in cache order rather than
        /// array order. A value repeated in the array still gives one item, and no variation is
        /// used.
        /// </summary>
        public static IList<EnumValue> GetEnumDisplayValues<T>(T[] values, CultureInfo culture, ResourceManager manager, RuntimeResourceManager runtimeManager)
        {
            var items = new List<EnumValue>();
            var enumdata = EnsureCached(typeof(T)).Values.ToList();
            foreach (var v in enumdata.Where(v => values.OfType<object>().Contains(v.DataValue)))
            {
                v.DisplayValue = GetEnumDisplayValue(typeof(T), v.DataValue, culture, manager, runtimeManager);
                items.Add(v);
            }
            return items;
        }

        /// <summary>
        /// manager is called unconditionally, so it must not be null; a null runtimeManager means
        /// only the compiled resource is read.
        /// </summary>
        public static string GetEnumDisplayValue(Type EnumType,
                                                 string variation,
                                                 object EnumVal,
                                                 CultureInfo culture,
                                                 ResourceManager manager,
                                                 RuntimeResourceManager runtimeManager)
        {
            bool isLocalisable;
            // The NonLocalisedAttribute check is reflected once per type and remembered in
            // localisableEnums.
            lock (localisableEnumsLock)
            {
                if (!localisableEnums.TryGetValue(EnumType, out isLocalisable))
                {
                    isLocalisable = ClassHelper.GetCustomAttribute<NonLocalisedAttribute>(EnumType) is null;
                    localisableEnums[EnumType] = isLocalisable;
                }
            }
            // Marked enums are an error here rather than a fallback to the name.
            if (!isLocalisable)
            {
                throw new InvalidOperationException("Can't get a localised display value on a non-localisable enum");
            }
            string stringValueName = Enum.GetName(EnumType, EnumVal);
            string name = GetEnumResourceName(EnumType, stringValueName, variation);
            // The runtime resource, when found for this culture, replaces the built-in string; both
            // are looked up for the given culture.
            string localized = manager.GetString(name, culture);
            if (runtimeManager != null)
            {
                var runtimeResource = runtimeManager.GetResource(RuntimeResourcesContainer.ENUM,
                                                                 GetRuntimeResourceName(EnumType, stringValueName, variation),
                                                                 "label",
                                                                 culture) as ITextResource;
                // A found text resource wins even when its Text is empty; a null Text falls
                // through to the '*' fallback.
                if (runtimeResource != null)
                {
                    localized = runtimeResource.Text;
                }
            }
            // A member with no text anywhere shows as, for example, "Red*".
            if (localized is null)
            {
                localized = stringValueName + '*';
            }
            return localized;
        }

        /// <summary>
        /// Key in the runtime ENUM container, unescaped, for example "MineSched.Foo+Bar_Baz.Red
        /// short" for value Red and variation "short".
        /// </summary>
        private static string GetRuntimeResourceName(Type EnumType, string stringValueName, string variation)
        {
            if (string.IsNullOrEmpty(variation))
            {
                return string.Format("{0}.{1}", EnumType.FullName, stringValueName);
            }
            return string.Format("{0}.{1} {2}", EnumType.FullName, stringValueName, variation);
        }

        public static string GetEnumDisplayValue(Type EnumType,
                                                 object EnumVal,
                                                 CultureInfo culture,
                                                 ResourceManager manager,
                                                 RuntimeResourceManager runtimeManager)
        {
            return GetEnumDisplayValue(EnumType, null, EnumVal, culture, manager, runtimeManager);
        }

        public static string GetEnumDisplayValue<T>(T value,
                                                    string typeSuffix,
                                                    CultureInfo culture,
                                                    ResourceManager manager,
                                                    RuntimeResourceManager runtimeManager)
        {
            return GetEnumDisplayValue(typeof(T), typeSuffix, value, culture, manager, runtimeManager);
        }

        public static string GetEnumDisplayValue<T>(T value,
                                                    CultureInfo culture,
                                                    ResourceManager manager,
                                                    RuntimeResourceManager runtimeManager)
        {
            return GetEnumDisplayValue(typeof(T), null, value, culture, manager, runtimeManager);
        }

        private static Dictionary<Type, bool> localisableEnums = new Dictionary<Type, bool>();
        private static object localisableEnumsLock = new object();

        public static bool IsEnumResource(string name)
        {
            return name.StartsWith("enum_");
        }

        /// <summary>
        /// Reverses GetEnumResourceName. "enum_MineSched_Foo__Bar_underscore_Baz___Red____short"
        /// loses its prefix and has _underscore_ turned into %; splitting on four underscores gives
        /// variation "short". Splitting on three gives ["MineSched_Foo__Bar%Baz", "Red", "_short"],
        /// so the value is "Red" and "_short" is ignored. The type piece maps __ to +, _ to . and %
        /// to _, giving "MineSched.Foo+Bar_Baz". Names without the prefix return false with null
        /// outputs.
        /// </summary>
        public static bool GetEnumResourceParts(string name, out string fullName, out string value, out string variation)
        {
            if (IsEnumResource(name))
            {
                name = name.Substring("enum_".Length);
                name = name.Replace("_underscore_", "%");
                var split2 = name.Split(new string[] { "____" }, StringSplitOptions.None);
                variation = split2.Length > 1 ? split2[1] : string.Empty;
                var split1 = name.Split(new string[] { "___" }, StringSplitOptions.None);
                value = split1.Length > 1 ? split1[1] : string.Empty;
                fullName = split1[0].Replace("__", "+").Replace("_", ".").Replace("%", "_");
                value = value.Replace("%", "_");
                variation = variation.Replace("%", "_");
                return true;
            }
            fullName = null;
            value = null;
            variation = null;
            return false;
        }

        public static string GetEnumResourceName(Type enumType, string value, string variation)
        {
            return GetEnumResourceName(enumType.FullName, value, variation);
        }

        public static string GetEnumResourceName<T>(T enumValue)
        {
            return GetEnumResourceName(typeof(T).FullName, enumValue.ToString(), null);
        }

        public static string GetEnumResourceName<T>(T enumValue, string variation)
        {
            return GetEnumResourceName(typeof(T).FullName, enumValue.ToString(), variation);
        }

        /// <summary>
        /// Underscores already in the type name are escaped first, so they stay distinct from the _
        /// that replaces dots and the __ that replaces nested-type + signs. The value and variation
        /// are inserted unescaped. For example, MineSched.Foo+Bar_Baz, Red and "short" give
        /// "enum_MineSched_Foo__Bar_underscore_Baz___Red____short".
        /// </summary>
        public static string GetEnumResourceName(string fullTypeName, string value, string variation)
        {
            // Three or four _ chars to separate any type name+value+variation.
            fullTypeName = fullTypeName.Replace("_", "_underscore_");
            fullTypeName = fullTypeName.Replace(".", "_").Replace("+", "__");
            if (string.IsNullOrEmpty(variation))
            {
                return string.Format("enum_{0}___{1}", fullTypeName, value);
            }
            else
            {
                return string.Format("enum_{0}___{1}____{2}", fullTypeName, value, variation);
            }
        }
    }
}
