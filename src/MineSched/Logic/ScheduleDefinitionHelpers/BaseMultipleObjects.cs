/*
 * Lets a set of objects that raise property-change notifications be edited as one, reading each
 * property as the single value they share or as a default when they differ. Connect snapshots the
 * items, creates the updater and subscribes to each item's change event. An item change is
 * re-raised on this object at once, or queued by name while the updater reports an update in
 * progress and raised later by RaisePropertiesChangedList, which the updater is given as a
 * callback. GetPropertyError turns an empty wrapper value over differing item values into an
 * informational message that lists those values.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text;

using DevExpress.XtraEditors.DXErrorProvider;

using MineSched.Logic.Properties;
using MineSched.Util;
using MineSched.Util.Localization;

#endregion

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
    public abstract class BaseMultipleObjects<T> : IDXDataErrorInfo, INotifyPropertyChanged, IDisposable
        where T : INotifyPropertyChanged
    {
        /// <summary>
        /// Property names queued during an update; only the key matters, so a property changed
        /// several times is raised once.
        /// </summary>
        Dictionary<string, bool> propertiesChanged = new Dictionary<string, bool>();

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
            Justification = "incomplete dispose pattern")]
        ~BaseMultipleObjects()
        {
            Dispose();
        }

        /// <summary>
        /// Connect sets this to an array copy of the items; Dispose replaces it with an empty
        /// array.
        /// </summary>
        public T[] Items { get; protected set; }

        public int Count
        {
            get { return Items.Length; }
        }

        public U GetSameOrDefault<U>(Func<T, U> propertyGetter)
        {
            U[] allValues;
            return GetSameOrDefault(propertyGetter, out allValues);
        }

        /// <summary>
        /// Example: values 5, 5, 5 give allValues [5] and return 5; values 5, 7 give [5, 7] and
        /// return default(U), which for int is 0, the same as a shared 0.
        /// </summary>
        public U GetSameOrDefault<U>(Func<T, U> propertyGetter, out U[] allValues)
        {
            allValues = GetAllItemValues(propertyGetter);

            if (allValues.Length == 1)
            {
                return allValues.First();
            }

            return default(U);
        }

        public U? GetSameOrDefaultNullable<U>(Func<T, U> propertyGetter) where U : struct
        {
            U[] allValues;
            return GetSameOrDefaultNullable(propertyGetter, out allValues);
        }

        /// <summary>
        /// Returns null instead of default(U), so differing values and a shared default stay
        /// distinguishable; no items also gives null.
        /// </summary>
        public U? GetSameOrDefaultNullable<U>(Func<T, U> propertyGetter, out U[] allValues) where U : struct
        {
            allValues = GetAllItemValues(propertyGetter);

            if (allValues.Length == 1)
            {
                return allValues.First();
            }

            return null;
        }

        public U[] GetAllItemValues<U>(Func<T, U> propertyGetter)
        {
            // GroupBy uses default equality and keeps first-seen order, so the keys are the
            // distinct values in item order.
            var queried = Items.GroupBy(propertyGetter);

            return queried.Select(g => g.Key).ToArray();
        }

        /// <summary>
        /// No whole-object error is reported; only per-property information is given.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            PropertyInfo locProp = GetProperty(propertyName);

            if (locProp != null)
            {
                if (SupportsMultiValueInfo(locProp))
                {
                    object locVal = locProp.GetValue(this, null);

                    // An empty value on a wrapper property is taken to mean that the items
                    // disagree.
                    if (locVal == null || locVal.Equals(null))
                    {
                        // The wrapper property must share its name with a public property of T, or
                        // no message is given.
                        PropertyInfo dataProperty = typeof (T).GetProperty(propertyName);
                        if (dataProperty != null)
                        {
                            IEnumerable<object> possibleVals = GetPossibleValues(Items, dataProperty);

                            // A message needs at least two distinct item values.
                            if (possibleVals.Count() > 1)
                            {
                                string infoText = GetInfoText(possibleVals);
                                info.ErrorType = ErrorType.Information;
                                info.ErrorText = infoText;
                            }
                        }
                    }
                }
            }
        }

        protected abstract PropertyInfo GetProperty(string propertyName);

        protected void Connect(IEnumerable<T> items)
        {
            Items = items.ToArray();
            // Created before the subscriptions, because LocationPropertyChanged reads the updater
            // on every item event.
            propertyUpdater = new BeginEndUpdater(ClearPropertiesChangedList, RaisePropertiesChangedList);

            foreach (T item in Items)
            {
                item.PropertyChanged += LocationPropertyChanged;
            }
        }

        void RaisePropertiesChangedList()
        {
            // The names are copied and the dictionary cleared first, so a handler that changes
            // items again does not alter the dictionary while it is being enumerated.
            string[] properties = propertiesChanged.Keys.ToArray();
            ClearPropertiesChangedList();
            foreach (string property in properties)
            {
                RaisePropertyChanged(property);
            }
        }

        void ClearPropertiesChangedList()
        {
            propertiesChanged.Clear();
        }

        protected static string GetInfoText(IEnumerable<object> possibleValues)
        {
            StringBuilder infoText = new StringBuilder();
            // Localized heading, a blank line, then one line per distinct value; a null value
            // counts as a distinct value but is left out of the text.
            infoText.AppendLine(Localizer.Format(() => Resources.LocationEditor_MultipleValues));
            infoText.AppendLine();

            foreach (object val in possibleValues)
            {
                if (val != null)
                {
                    infoText.AppendLine(val.ToString());
                }
            }
            return infoText.ToString();
        }

        /// <summary>
        /// Reads each item's property by reflection and yields each distinct value once in
        /// first-seen order; the query is lazy and runs again on every enumeration.
        /// </summary>
        protected IEnumerable<object> GetPossibleValues(T[] items, PropertyInfo locProp)
        {
            var query = from l in Items
                        select new Tuple<T, object>(l, locProp.GetValue(l, null));


            var groupedQuery = from prop in query
                               group prop by prop.Item2 into g
                               select g;

            foreach (var group in groupedQuery)
            {
                yield return group.Key;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string p)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }

        void LocationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!propertyUpdater.IsUpdating)
            {
                RaisePropertyChanged(e.PropertyName);
            }
            else
            {
                // Raising is deferred until the updater calls RaisePropertiesChangedList.
                propertiesChanged[e.PropertyName] = true;
            }
        }

        /// <summary>
        /// Unsubscribes every item so they no longer hold this object through the event, then Count
        /// becomes 0.
        /// </summary>
        public void Dispose()
        {
            foreach (T item in Items)
            {
                item.PropertyChanged -= LocationPropertyChanged;
            }
            Items = new T[0];
        }

        public IDisposable UpdateProperties()
        {
            return propertyUpdater.UpdateBlock();
        }

        /// <summary>
        /// Derived classes return false to keep a property out of the multiple-values message.
        /// </summary>
        protected virtual bool SupportsMultiValueInfo(PropertyInfo info)
        {
            return true;
        }

        BeginEndUpdater propertyUpdater;
    }
}
