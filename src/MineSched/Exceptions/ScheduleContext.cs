/*
 * Collects, for one error or validation problem, the schedule categories it touches, a summary
 * text, and the names, period numbers and dates of the items involved. The constructor creates
 * each of these lists empty, so none is ever null. HasData reports whether anything at all has
 * been filled in. Merge folds several contexts into one: it ORs the flags and keeps each distinct
 * summary and list item in first-seen order. It relies on NameLists giving the thirteen name lists
 * in the same order for every instance, so that like lists pair up. DecomposeCategoryFlags splits
 * a combined flag value back into its single flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Exceptions
{
    /// <summary>
    /// Names of the schedule items an error or a validation problem concerns, by kind, with the
    /// categories of the schedule it belongs to.
    /// </summary>
    public class ScheduleContext
    {
        /// <summary>
        /// The values are powers of two so they combine with the | operator. For example, Calendars
        /// | Activities is 10. None is zero and is never returned as a single flag.
        /// </summary>
        [Flags]
        public enum Category
        {
            None = 0,
            Schedule = 1,
            Calendars = 2,
            Production = 4,
            Activities = 8,
            LocationCategory = 16,
            HaulRoute = 32
        }

        /// <summary>
        /// Every list is created here and the setters are private, so callers add to the lists but
        /// cannot replace them or set them to null.
        /// </summary>
        public ScheduleContext()
        {
            MaterialClasses = new List<string>();
            MaterialQualities = new List<string>();
            Resources = new List<string>();
            Calendars = new List<string>();
            ProductionLocations = new List<string>();
            DevelopmentLocations = new List<string>();
            FillLocations = new List<string>();
            StockpileLocations = new List<string>();
            ProcessLocations = new List<string>();
            UserParameters = new List<string>();
            UserCalculations = new List<string>();
            AncillaryActivities = new List<string>();
            HaulRoutes = new List<string>();
            Periods = new List<int>();
            Dates = new List<DateTime>();
        }

        public Category Categories { get; set; }

        public string Summary { get; set; }

        public List<string> MaterialClasses { get; private set; }
        public List<string> MaterialQualities { get; private set; }
        public List<string> Resources { get; private set; }
        public List<string> Calendars { get; private set; }
        public List<string> ProductionLocations { get; private set; }
        public List<string> DevelopmentLocations { get; private set; }
        public List<string> FillLocations { get; private set; }
        public List<string> StockpileLocations { get; private set; }
        public List<string> ProcessLocations { get; private set; }
        public List<string> UserParameters { get; private set; }
        public List<string> UserCalculations { get; private set; }
        public List<string> AncillaryActivities { get; private set; }
        public List<string> HaulRoutes { get; private set; }
        public List<int> Periods { get; private set; }
        public List<DateTime> Dates { get; private set; }

        /// <summary>
        /// Builds a new array on each read, always in the same order. Merge zips two instances'
        /// arrays by position, so a name list added to the class but not to this array is ignored
        /// by both HasData and Merge.
        /// </summary>
        private IEnumerable<List<string>> NameLists
        {
            get
            {
                return new[]
                    {
                        MaterialClasses, MaterialQualities, Resources, Calendars, ProductionLocations,
                        DevelopmentLocations, FillLocations, StockpileLocations, ProcessLocations,
                        UserParameters, UserCalculations, AncillaryActivities, HaulRoutes
                    };
            }
        }

        /// <summary>
        /// True when any category, summary, name, period or date is set.
        /// </summary>
        public bool HasData
        {
            get
            {
                // Periods and Dates are tested on their own because their element types keep them
                // out of NameLists. A context whose only content is an empty summary string counts
                // as having no data.
                return Categories != Category.None
                    || !string.IsNullOrEmpty(Summary)
                    || NameLists.Any(l => l.Count > 0)
                    || Periods.Count > 0
                    || Dates.Count > 0;
            }
        }

        /// <summary>
        /// One context holding every category and, once each, every name, period and date of the
        /// given contexts; the summaries are joined line by line.
        /// </summary>
        public static ScheduleContext Merge(IEnumerable<ScheduleContext> contexts)
        {
            ScheduleContext merged = new ScheduleContext();
            List<string> summaries = new List<string>();

            // Null entries are skipped. An empty or all-null input gives a context with no
            // categories, empty lists and a null Summary.
            foreach (ScheduleContext context in contexts.Where(c => c != null))
            {
                merged.Categories |= context.Categories;
                // Summaries are compared as exact strings, so for inputs 'A', 'B', 'A' the merged
                // Summary is A and B on two lines.
                if (!string.IsNullOrEmpty(context.Summary) && !summaries.Contains(context.Summary))
                    summaries.Add(context.Summary);

                // Zip pairs the lists by position, for example merged.Resources with
                // context.Resources. Each pair then receives the items it does not hold yet.
                foreach (var lists in merged.NameLists.Zip(context.NameLists, (to, from) => new { to, from }))
                    AddMissing(lists.to, lists.from);
                AddMissing(merged.Periods, context.Periods);
                AddMissing(merged.Dates, context.Dates);
            }

            if (summaries.Count > 0)
                merged.Summary = string.Join(Environment.NewLine, summaries);

            return merged;
        }

        /// <summary>
        /// The single flags set in the given categories, lowest first.
        /// </summary>
        public static IEnumerable<Category> DecomposeCategoryFlags(Category categories)
        {
            // Enum.GetValues lists the values in ascending order, so the flags come out lowest
            // first. For example, a value of 10 gives Calendars and then Activities, and None
            // gives an empty sequence.
            return Enum.GetValues(typeof(Category))
                .Cast<Category>()
                .Where(c => c != Category.None && (categories & c) == c);
        }

        /// <summary>
        /// Uses List.Contains, so an item is added only if it is not already present, including
        /// repeats within 'from' itself. The order of first appearance is kept.
        /// </summary>
        private static void AddMissing<T>(List<T> to, IEnumerable<T> from)
        {
            foreach (T item in from)
            {
                if (!to.Contains(item))
                    to.Add(item);
            }
        }
    }
}
