/*
 * Keeps one shared, ordered list of EnumValue entries for the scheduled-item fields that can be
 * chosen. Setup rebuilds the list as Activity, Location and Group, then one entry per text
 * parameter name, then None. These four names get localized display text for their
 * ScheduledItemFields member through EnumLocalizer. Any other name becomes a plain string entry
 * keyed by its lower-case form.
 */
using System;
using System.Collections.Generic;
using MineSched.UI.Core.Properties;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.Gantt
{
    public static class ScheduledItemTypes
    {
        public const string Activity = "Activity";
        public const string Group = "Group";
        public const string Location = "Location";
        public const string None = "None";
        /// <summary>
        /// Created once and never replaced, so a list obtained through EnumeratedValues sees the
        /// new contents after each Setup call.
        /// </summary>
        private static readonly List<EnumValue> scheduledItemTypeEnumeratedValues;

        static ScheduledItemTypes()
        {
            scheduledItemTypeEnumeratedValues = new List<EnumValue>();
        }

        public static List<EnumValue> EnumeratedValues { get { return scheduledItemTypeEnumeratedValues; } }

        /// <summary>
        /// Clears the list first, so calling Setup again replaces the entries instead of adding
        /// duplicates. Name matching is case-sensitive, so a text parameter named "activity" takes
        /// the plain string path.
        /// </summary>
        public static void Setup(IEnumerable<string> textParameterNames, RuntimeResourceManager runtimeManager)
        {
            scheduledItemTypeEnumeratedValues.Clear();
            scheduledItemTypeEnumeratedValues.Add(GetEnumValue(Activity, Resources.Culture, Resources.ResourceManager, runtimeManager));
            scheduledItemTypeEnumeratedValues.Add(GetEnumValue(Location, Resources.Culture, Resources.ResourceManager, runtimeManager));
            scheduledItemTypeEnumeratedValues.Add(GetEnumValue(Group, Resources.Culture, Resources.ResourceManager, runtimeManager));
            foreach (string tp in textParameterNames)
            {
                scheduledItemTypeEnumeratedValues.Add(GetEnumValue(tp, Resources.Culture, Resources.ResourceManager, runtimeManager));
            }
            scheduledItemTypeEnumeratedValues.Add(GetEnumValue(None, Resources.Culture, Resources.ResourceManager, runtimeManager));
        }

        /// <summary>
        /// A name outside the four constants goes to the default branch. For example, "Depth" gives
        /// EnumValue(typeof(string), "depth", "Depth", "Depth"): the lower-cased name first, then
        /// the name itself as both later arguments.
        /// </summary>
        public static EnumValue GetEnumValue(string scheduledItemTypeName, System.Globalization.CultureInfo culture, System.Resources.ResourceManager manager, RuntimeResourceManager runtimeManager)
        {
            switch (scheduledItemTypeName)
            {
                case Location:
                    return ConvertToEnumValue(ScheduledItemFields.Location, scheduledItemTypeName, culture, manager, runtimeManager);
                case Activity:
                    return ConvertToEnumValue(ScheduledItemFields.Activity, scheduledItemTypeName, culture, manager, runtimeManager);
                case Group:
                    return ConvertToEnumValue(ScheduledItemFields.Group, scheduledItemTypeName, culture, manager, runtimeManager);
                case None:
                    return ConvertToEnumValue(ScheduledItemFields.None, scheduledItemTypeName, culture, manager, runtimeManager);
                default:
                    return new EnumValue(typeof(string), scheduledItemTypeName.ToLower(), scheduledItemTypeName, scheduledItemTypeName);
            }
        }

        /// <summary>
        /// Uses the same argument order as the string case. For example,
        /// ScheduledItemFields.Location gives "location" first, then its localized display text,
        /// then the name that was passed in.
        /// </summary>
        private static EnumValue ConvertToEnumValue(ScheduledItemFields fieldType, string scheduledItemName, System.Globalization.CultureInfo culture, System.Resources.ResourceManager manager, RuntimeResourceManager runtimeManager)
        {
            return new EnumValue(typeof(ScheduledItemFields), fieldType.ToString().ToLower(), EnumLocalizer.GetEnumDisplayValue(fieldType, culture, manager, runtimeManager), scheduledItemName);
        }

    }
}
