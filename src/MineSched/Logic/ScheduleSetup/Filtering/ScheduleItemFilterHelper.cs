/*
 * Turns a user filter string into an IScheduleItemFilter by testing its prefix in a fixed order. A
 * Z comparison gives a horizontal PlaneFilter, ID= gives a centreline ID range filter, and R=,
 * RES= or RESOURCE= gives a ResourceAllocationFilter. Anything else becomes a text parameter
 * filter or a name wildcard. Prefixes are matched case-insensitively after trimming, and null,
 * blank or unparsable Z input falls back to a filter accepting everything.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Util.Dratato;
using System.Linq;
using MineSched.Exceptions;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
    public static class ScheduleItemFilterHelper
    {
        #region Regular Expressions

        /// <summary>
        /// The operator is part of the match, so Parse can tell '&gt;' apart from '&lt;' and '='.
        /// </summary>
        private static readonly Regex StartsWithZ = CreateFilterRegex(@"^Z\s*[\<\>=]");
        private static readonly Regex StartsWithID = CreateFilterRegex(@"^ID\s*=");

        private static readonly Regex StartsWithResource =
            CreateFilterRegex(@"(^R\s*=)|(^RES\s*=)|(^RESOURCE\s*=)");
            //allow old.

        #endregion

        public static readonly IScheduleItemFilter All = new NameFilter(FilterHelper.All);

        public static IScheduleItemFilter Parse<T>(ScheduleDefinition schedule, string filterString, IDictionary<string, T> items) where T : INamedObject
        {
            // Case-sensitive comparisons are the default.
            return Parse(schedule, filterString, items, true);
        }

        public static IScheduleItemFilter Parse<T>(ScheduleDefinition schedule, string filterString, IDictionary<string, T> items, bool caseSensitiveComparisons) where T: INamedObject
        {
            if (filterString != null)
            {
                filterString = filterString.Trim();
                if (filterString != string.Empty)
                {
                    Match zmatch = StartsWithZ.Match(filterString);
                    Match idmatch = StartsWithID.Match(filterString);
                    Match rmatch = StartsWithResource.Match(filterString);
                    double z;
                    if (zmatch.Success)
                    {
                        // Example: "Z > 100" matches "Z >", leaving " 100", which TryParse reads
                        // as 100 because leading whitespace is allowed. If the number does not
                        // parse, no other branch is tried and the method ends with the accept-all
                        // filter.
                        if (double.TryParse(filterString.Substring(zmatch.Length), out z))
                        {
                            // '>' gives a plane with an upward normal through height z, while '<'
                            // and '=' both get the downward normal, so '=' behaves like '<'.
                            if (zmatch.Value.Contains(">"))
                                return
                                    new PlaneFilter(new Plane[] 
                                        { 
                                            new Plane(new Vector3(0, 0, 1), new Vector3(0, 0, z))
                                        });
                            else
                                return
                                    new PlaneFilter(new Plane[]
                                        { 
                                            new Plane(new Vector3(0, 0, -1), new Vector3(0, 0, z))
                                        });
                        }
                    }
                    else if (idmatch.Success)
                    {
                        // The rest of the string after "ID=" is handed to DratatoRange.Parse as a
                        // range.
                        string filterRange = filterString.Substring(idmatch.Length);
                        return new CentrelineIDFilter(DratatoRange.Parse(filterRange));
                    }
                    else if (rmatch.Success && schedule != null)
                    {
                        // This branch is reached only with a schedule; without one, a resource
                        // prefix falls to the general branch as plain text.
                        string resWild = filterString.Substring(rmatch.Length);
                        // Because the string was trimmed, "R =" leaves an empty remainder and
                        // selects items with no allocated resource.
                        if (string.IsNullOrEmpty(resWild)) return new ResourceAllocationFilter(schedule, new UnallocatedFilter());
                        // Resource names come from the schedule, and an empty wildcard here means
                        // none.
                        ItemFilter wildcardToFilter = FilterHelper.WildcardToFilter(resWild,
                                                                 FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone,
                                                                 schedule.MiningResources.ToDictionary(r => r.Name, r => r), caseSensitiveComparisons);

                        return new ResourceAllocationFilter(schedule, wildcardToFilter);
                    }
                    else
                    {
                        if (schedule != null)
                        {
                            // Text parameter conditions take precedence over names, but only when
                            // the string yields at least one active condition.
                            TextParametersFilter tpFilter = new TextParametersFilter(schedule, filterString);
                            if (tpFilter.ActiveCount > 0)
                                return tpFilter;
                        }
                        // The wildcard is matched against the supplied items, and an empty one
                        // means all.
                        ItemFilter wildcardToFilter = FilterHelper.WildcardToFilter(filterString, FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, items, caseSensitiveComparisons);
                        // An unallocated wildcard needs the schedule's rate rules, so it is
                        // resolved through ResourceAllocationFilter when a schedule is available.
                        if (wildcardToFilter is UnallocatedFilter && schedule != null)
                        {
                            return new ResourceAllocationFilter(schedule, new UnallocatedFilter());
                        }
                        return new NameFilter(wildcardToFilter);
                    }
                }
            }
            return new NameFilter(FilterHelper.All);
        }

        private static Regex CreateFilterRegex(string expression)
        {
            // IgnoreCase lets 'z>' or 'res=' match, and every pattern is anchored at the start of
            // the trimmed string.
            return new Regex(expression,
                             RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        }
    }
}
