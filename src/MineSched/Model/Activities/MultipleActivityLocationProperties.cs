/*
 * Lets one activity's per-location settings be viewed and edited across many locations at once, as
 * a single object. The constructor collects the ActivityLocationProperties entry for the given
 * activity from each location that has one, and hands that array to the base class as Items. Each
 * property getter passes a selector to the base helpers GetSameOrDefault or
 * GetSameOrDefaultNullable. Each setter writes the value into every item and then raises a change
 * notification. The two overrides at the end tell the base class which properties get multi-value
 * handling and how to look a property up by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Engine.Model;

namespace MineSched.Model.Activities
{
    /// <summary>
    /// Wraps multiple ActivityLocationProperties to be able to edit them at the same time
    /// </summary>
    public class MultipleActivityLocationProperties : BaseMultipleObjects<ActivityLocationProperties>
    {
        /// <summary>
        /// Locations whose ActivityProperties dictionary has no entry for the activity are skipped
        /// rather than failing. For example, five locations where only two schedule this activity
        /// give a wrapper over two items.
        /// </summary>
        public MultipleActivityLocationProperties(Activity activity, IEnumerable<LocationDefinition> locations)
        {
            // Activity must be assigned before the next line, because the Where and Select lambdas
            // read the Activity property and ToArray runs them at once, before Connect is called.
            this.Activity = activity;
            this.Connect(locations.Where(l => l.ActivityProperties.ContainsKey(Activity)).Select(l => l.ActivityProperties[Activity]).ToArray());
        }

        public Activity Activity { get; private set; }

        #region Booleans

        /// <summary>
        /// The nullable pattern used by every bool, enum and decimal property: a null assignment
        /// changes no item, but the change notification is still raised. A non-null value is copied
        /// to every item.
        /// </summary>
        public bool? Active
        {
            get { return GetSameOrDefaultNullable<bool>(l => l.Active); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.Active = value.Value);
                RaisePropertyChanged("Active");
            }
        }

        #endregion

        #region Text
        /// <summary>
        /// The pattern used by every string, Activity and ItemFilter property: unlike the nullable
        /// ones, assigning null is written through, so null replaces the value on every item.
        /// </summary>
        public string Comments
        {
            get { return GetSameOrDefault<string>(l => l.Comments); }
            set
            {
                Array.ForEach(Items, l => l.Comments = value);
                RaisePropertyChanged("Comments");
            }
        }

        public string MSProjectNamePrefix
        {
            get { return GetSameOrDefault<string>(l => l.MSProjectNamePrefix); }
            set
            {
                Array.ForEach(Items, l => l.MSProjectNamePrefix = value);
                RaisePropertyChanged("MSProjectNamePrefix");
            }
        }

        public string MSProjectNameSuffix
        {
            get { return GetSameOrDefault<string>(l => l.MSProjectNameSuffix); }
            set
            {
                Array.ForEach(Items, l => l.MSProjectNameSuffix = value);
                RaisePropertyChanged("MSProjectNameSuffix");
            }
        }
        #endregion

        #region Enums

        /// <summary>
        /// The enum is wrapped in Nullable so the getter has a value to return from
        /// GetSameOrDefaultNullable when it does not report one shared method.
        /// </summary>
        public ActivityLocationProperties.QuantityMethod? QuantityEntryMethod
        {
            get { return GetSameOrDefaultNullable<ActivityLocationProperties.QuantityMethod>(l => l.QuantityEntryMethod); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.QuantityEntryMethod = value.Value);
                RaisePropertyChanged("QuantityEntryMethod");
            }
        }
        #endregion

        #region Numeric Quantities

        public decimal? DelayBeforeActivity
        {
            get { return GetSameOrDefaultNullable<decimal>(l => l.DelayBeforeActivity); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.DelayBeforeActivity = value.Value);
                RaisePropertyChanged("DelayBeforeActivity");
            }
        }

        public decimal? DelayBetweenPolygons
        {
            get { return GetSameOrDefaultNullable<decimal>(l => l.DelayBetweenPolygons); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.DelayBetweenPolygons = value.Value);
                RaisePropertyChanged("DelayBetweenPolygons");
            }
        }

        public decimal? DelayAfterActivity
        {
            get { return GetSameOrDefaultNullable<decimal>(l => l.DelayAfterActivity); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.DelayAfterActivity = value.Value);
                RaisePropertyChanged("DelayAfterActivity");
            }
        }

        public bool? UseProductionPrecedences
        {
            get { return GetSameOrDefaultNullable<bool>(l => l.UseProductionPrecedences); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.UseProductionPrecedences = value.Value);
                RaisePropertyChanged("UseProductionPrecedences");
            }
        }

        /// <summary>
        /// Setting null clears the referenced activity on every item, since reference-typed setters
        /// have no HasValue guard.
        /// </summary>
        public Activity ProductionPrecedencesActivity
        {
            get { return GetSameOrDefault<Activity>(l => l.ProductionPrecedencesActivity); }
            set
            {
                Array.ForEach(Items, l => l.ProductionPrecedencesActivity = value);
                RaisePropertyChanged("ProductionPrecedencesActivity");
            }
        }

        public decimal? ProductionPrecedencesActivityPercent
        {
            get { return GetSameOrDefaultNullable<decimal>(l => l.ProductionPrecedencesActivityPercent); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.ProductionPrecedencesActivityPercent = value.Value);
                RaisePropertyChanged("ProductionPrecedencesActivityPercent");
            }
        }

        public bool? UseActivityOnOtherLocationForSplitPrecedences
        {
            get { return GetSameOrDefaultNullable<bool>(l => l.UseActivityOnOtherLocationForSplitPrecedences); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.UseActivityOnOtherLocationForSplitPrecedences = value.Value);
                RaisePropertyChanged("UseActivityOnOtherLocationForSplitPrecedences");
            }
        }

        public Activity ActivityOnOtherLocationForSplitPrecedences
        {
            get { return GetSameOrDefault<Activity>(l => l.ActivityOnOtherLocationForSplitPrecedences); }
            set
            {
                Array.ForEach(Items, l => l.ActivityOnOtherLocationForSplitPrecedences = value);
                RaisePropertyChanged("ActivityOnOtherLocationForSplitPrecedences");
            }
        }

        /// <summary>
        /// The getter depends on ActivityOnOtherLocationForSplitPrecedences, so its result can
        /// change when that property is edited, even though the stored percentages are untouched.
        /// </summary>
        public decimal? ActivityOnOtherLocationForSplitPrecedencesPercent
        {
            get
            {
                // Hole Activities are fixed to 100%
                if (this.ActivityOnOtherLocationForSplitPrecedences != null && this.ActivityOnOtherLocationForSplitPrecedences.Type == ActivityType.Hole)
                    return 100;
                // Reached when no activity is referenced or it is not a Hole. The items' own
                // stored percentages decide the result.
                return GetSameOrDefaultNullable<decimal>(l => l.ActivityOnOtherLocationForSplitPrecedencesPercent);
            }
            set
            {
                // The setter does not check the Hole rule, so a value like 50 is still stored on
                // every item even though the getter keeps returning 100 while a Hole activity is
                // referenced.
                if (value.HasValue)
                    Array.ForEach(Items, l => l.ActivityOnOtherLocationForSplitPrecedencesPercent = value.Value);
                RaisePropertyChanged("ActivityOnOtherLocationForSplitPrecedencesPercent");
            }
        }

        public bool? UseActivityOnSameLocationForSplitPrecedences
        {
            get { return GetSameOrDefaultNullable<bool>(l => l.UseActivityOnSameLocationForSplitPrecedences); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.UseActivityOnSameLocationForSplitPrecedences = value.Value);
                RaisePropertyChanged("UseActivityOnSameLocationForSplitPrecedences");
            }
        }

        public Activity ActivityOnSameLocationForSplitPrecedences
        {
            get { return GetSameOrDefault<Activity>(l => l.ActivityOnSameLocationForSplitPrecedences); }
            set
            {
                Array.ForEach(Items, l => l.ActivityOnSameLocationForSplitPrecedences = value);
                RaisePropertyChanged("ActivityOnSameLocationForSplitPrecedences");
            }
        }

        /// <summary>
        /// Mirrors ActivityOnOtherLocationForSplitPrecedencesPercent, but keyed on the
        /// same-location split activity instead.
        /// </summary>
        public decimal? ActivityOnSameLocationForSplitPrecedencesPercent
        {
            get
            {
                // Hole Activities are fixed to 100%
                if (this.ActivityOnSameLocationForSplitPrecedences != null && this.ActivityOnSameLocationForSplitPrecedences.Type == ActivityType.Hole)
                    return 100;
                return GetSameOrDefaultNullable<decimal>(l => l.ActivityOnSameLocationForSplitPrecedencesPercent);
            }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.ActivityOnSameLocationForSplitPrecedencesPercent = value.Value);
                RaisePropertyChanged("ActivityOnSameLocationForSplitPrecedencesPercent");
            }
        }

        public bool? HonourDevelopmentPrec
        {
            get { return GetSameOrDefaultNullable<bool>(l => l.HonourDevelopmentPrec); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.HonourDevelopmentPrec = value.Value);
                RaisePropertyChanged("HonourDevelopmentPrec");
            }
        }

        public decimal? FixedNumericQuantity
        {
            get { return GetSameOrDefaultNullable<decimal>(l => l.FixedNumericQuantity); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.FixedNumericQuantity = value.Value);
                RaisePropertyChanged("FixedNumericQuantity");
            }
        }
        # endregion

        #region String Quantities
        public string RelativeExpressionQuantity
        {
            get { return GetSameOrDefault<string>(l => l.RelativeExpressionQuantity); }
            set
            {
                Array.ForEach(Items, l => l.RelativeExpressionQuantity = value);
                RaisePropertyChanged("RelativeExpressionQuantity");
            }
        }

        public string CSVFileQuantity
        {
            get { return GetSameOrDefault<string>(l => l.CSVFileQuantity); }
            set
            {
                Array.ForEach(Items, l => l.CSVFileQuantity = value);
                RaisePropertyChanged("CSVFileQuantity");
            }
        }

        /// <summary>
        /// The attribute is attached to this wrapper property itself, so code that reflects over
        /// this class sees it here, not only on ActivityLocationProperties.
        /// </summary>
        [DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.Wildcard)]
        public ItemFilter QuantityMaterials
        {
            get { return GetSameOrDefault<ItemFilter>(l => l.QuantityMaterials); }
            set
            {
                Array.ForEach(Items, l => l.QuantityMaterials = value);
                RaisePropertyChanged("QuantityMaterials");
            }
        }

        public string MSProjectQuantityUnits
        {
            get { return GetSameOrDefault<string>(l => l.MSProjectQuantityUnits); }
            set
            {
                Array.ForEach(Items, l => l.MSProjectQuantityUnits = value);
                RaisePropertyChanged("MSProjectQuantityUnits");
            }
        }

        #endregion

        #region Polygon Sequence
        public ActivityLocationProperties.PolygonSequenceType? PolygonSequence
        {
            get { return GetSameOrDefaultNullable<ActivityLocationProperties.PolygonSequenceType>(l => l.PolygonSequence); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.PolygonSequence = value.Value);
                RaisePropertyChanged("PolygonSequence");
            }
        }

        public bool? UseCustomPolygonSequence
        {
            get { return GetSameOrDefaultNullable<bool>(l => l.UseCustomPolygonSequence); }
            set
            {
                if (value.HasValue)
                    Array.ForEach(Items, l => l.UseCustomPolygonSequence = value.Value);
                RaisePropertyChanged("PolygonSequence");
            }
        }

        public string PolygonSequenceUser
        {
            get { return GetSameOrDefault<string>(l => l.PolygonSequenceUser); }
            set
            {
                Array.ForEach(Items, l => l.PolygonSequenceUser = value);
                RaisePropertyChanged("PolygonSequenceUser");
            }
        }
        #endregion

        /// <summary>
        /// Returns false only for properties declared as bool?, which here are Active,
        /// UseProductionPrecedences, both UseActivity...ForSplitPrecedences flags,
        /// HonourDevelopmentPrec and UseCustomPolygonSequence. Every decimal?, enum?, string,
        /// Activity and ItemFilter property returns true.
        /// </summary>
        protected override bool SupportsMultiValueInfo(PropertyInfo info)
        {
            return info.PropertyType != typeof(bool?);
        }

        /// <summary>
        /// Looks up the name on this exact class rather than GetType(), so properties added by a
        /// subclass are not found. Type.GetProperty only matches public properties and returns null
        /// for an unknown name, so names passed to RaisePropertyChanged must match a property
        /// declared here.
        /// </summary>
        protected override PropertyInfo GetProperty(string propertyName)
        {
            return typeof(MultipleActivityLocationProperties).GetProperty(propertyName);
        }
    }
}
