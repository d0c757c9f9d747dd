/*
 * Decides whether headings and mining locations fall under mining resource allocation. The
 * constructor resolves the resource wildcard against the schedule's rate rules once and stores the
 * matching headings and locations as dictionary keys. The allocated and unallocated wildcards
 * select items whose rate rules have, or lack, a non-empty resource wildcard. Any other wildcard
 * picks resources by name, gathers the development and production rate rules loosely matching
 * them, and expands each rule's location wildcard. The AcceptItem overloads then only look items
 * up, so later changes to the schedule are not seen, and equality and hashing depend on the
 * wildcard alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Development;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
    public class ResourceAllocationFilter : IHeadingFilter, ILocationFilter, IScheduleItemFilter
    {
        /// <summary>
        /// Kept for the private helpers, which read its rate rules, design headings and mining
        /// locations.
        /// </summary>
        private ScheduleDefinition schedule;
        private ItemFilter resourceFilter;
        /// <summary>
        /// Both dictionaries are used as sets: every stored value is true and only the keys matter
        /// to AcceptItem.
        /// </summary>
        private Dictionary<Heading, bool> headings;
        private Dictionary<LocationDefinition, bool> locations;

        /// <summary>
        /// Matches headings &amp; locations that are matched by resource rules using the given wildcard.
        /// If the wildcard is an allocation&lt;set&gt; wildcard then use 
        /// the <see cref="NameFilter"/> which will match with no regard for rate rules (i.e. allocated or not).
        /// </summary>
        /// <param name="schedule"></param>
        /// <param name="wildcard"></param>
        public ResourceAllocationFilter(ScheduleDefinition schedule, ItemFilter wildcard)
        {
            this.schedule = schedule;
            // A null wildcard becomes Nothing, which leaves both sets empty so every item is
            // rejected.
            resourceFilter = wildcard ?? FilterHelper.Nothing;
            if (resourceFilter is UnallocatedFilter)
            {
                headings = GetUnAllocatedHeadings(schedule);
                locations = GetUnAllocatedLocations();
            }
            else if (resourceFilter is AllocatedFilter)
            {
                headings = GetAllocatedHeadings(schedule);
                locations = GetAllocatedLocations();
            }
            else
            {
                headings = new Dictionary<Heading, bool>();
                locations = new Dictionary<LocationDefinition, bool>();
                // Nothing skips the rule search entirely, leaving the empty sets created just
                // above.
                if (!resourceFilter.Equals(FilterHelper.Nothing))
                {
                    // Rules are gathered as keys first, so a rule matched by several resources has
                    // its location wildcard expanded only once.
                    var hitHeadingRules = new Dictionary<MiningRateRule, bool>();
                    foreach (MiningResource item in FilterHelper.Filter(schedule.MiningResources, resourceFilter))
                    {
                        foreach (MiningRateRule rr in
                            MiningResourceHelper.GetDevelopmentRateRulesLooselyMatching(schedule, item))
                        {
                            hitHeadingRules[rr] = true;
                        }
                    }
                    foreach (MiningRateRule rule in hitHeadingRules.Keys)
                    {
                        // Each collected development rule's location wildcard is matched against
                        // the headings of the development design.
                        foreach (Heading heading in FilterHelper.Filter(schedule.DevelopmentSetup.Design.Headings,
                                                                        rule.LocationWildcard))
                        {
                            headings[heading] = true;
                        }
                    }

                    // The same two steps for production rules, whose location wildcards are
                    // matched against mining locations instead of headings.
                    var hitProdRules = new Dictionary<MiningRateRule, bool>();
                    foreach (MiningResource item in FilterHelper.Filter(schedule.MiningResources, resourceFilter))
                    {
                        foreach (MiningRateRule rr in
                            MiningResourceHelper.GetProductionRateRulesLooselyMatching(schedule, item))
                        {
                            hitProdRules[rr] = true;
                        }
                    }
                    foreach (MiningRateRule rule in hitProdRules.Keys)
                    {
                        foreach (LocationDefinition location in
                            FilterHelper.Filter(this.schedule.MiningLocations, rule.LocationWildcard))
                        {
                            {
                                locations[location] = true;
                            }
                        }
                    }
                }
            }
        }

        private Dictionary<LocationDefinition, bool> GetUnAllocatedLocations()
        {
            // Unallocated means every mining location minus the allocated ones.
            Dictionary<LocationDefinition, bool> allocated = GetAllocatedLocations();

            // Except uses the locations' default equality and drops duplicates, so ToDictionary
            // never meets the same key twice.
            IEnumerable<LocationDefinition> unallocated = schedule.MiningLocations.Except(allocated.Keys);
            Dictionary<LocationDefinition, bool> toReturn = unallocated.ToDictionary(loc => loc,
                                                                                     loc => true);
            return toReturn;
        }

        private Dictionary<LocationDefinition, bool> GetAllocatedLocations()
        {
            var toReturn = new Dictionary<LocationDefinition, bool>();
            // A location counts as allocated when any production rule whose location wildcard
            // matches it has a non-null resource wildcard with non-empty text.
            foreach (MiningRateRule rule in schedule.ProductionRateRules)
            {
                foreach (LocationDefinition location in
                    FilterHelper.Filter(schedule.MiningLocations, rule.LocationWildcard))
                {
                    if (rule.ResourceWildcard != null && !string.IsNullOrEmpty(rule.ResourceWildcard.ToString()))
                        toReturn[location] = true;
                }
            }
            return toReturn;
        }

        private Dictionary<Heading, bool> GetUnAllocatedHeadings(ScheduleDefinition schedule)
        {
            // Same subtraction as for locations, taken from the development design's headings.
            Dictionary<Heading, bool> allocated = GetAllocatedHeadings(schedule);

            IEnumerable<Heading> unallocated = this.schedule.DevelopmentSetup.Design.Headings.Except(allocated.Keys);
            return unallocated.ToDictionary(h => h, h => true);
        }

        private Dictionary<Heading, bool> GetAllocatedHeadings(ScheduleDefinition schedule)
        {
            var toReturn = new Dictionary<Heading, bool>();
            // Only development rules with a Length of zero are considered, so a rule with a
            // non-zero Length marks no heading as allocated.
            foreach (
                MiningRateRule rule in
                    this.schedule.DevelopmentSetup.DevelopmentRateRules.Where(r => r.Length == 0))
            {
                if (rule.ResourceWildcard != null && !string.IsNullOrEmpty(rule.ResourceWildcard.ToString()))
                {
                    foreach (Heading heading in FilterHelper.Filter(schedule.DevelopmentSetup.Design.Headings,
                                                                    rule.LocationWildcard))
                    {
                        toReturn[heading] = true;
                    }
                }
            }
            return toReturn;
        }

        public ItemFilter ResourcesFilter
        {
            get { return resourceFilter; }
        }

        /// <summary>
        /// The as casts yield null for any other type, and both overloads reject null, so only
        /// headings and locations can be accepted.
        /// </summary>
        public bool AcceptItem(INamedObject item)
        {
            return AcceptItem(item as Heading) || AcceptItem(item as LocationDefinition);
        }

        /// <summary>
        /// Returns true if the input heading is matched by the allocation rules.
        /// </summary>
        /// <param name="heading"></param>
        /// <returns></returns>
        public bool AcceptItem(Heading heading)
        {
            // Lookup uses the heading's default equality against the set built in the constructor.
            return !ReferenceEquals(heading, null) && headings.ContainsKey(heading);
        }

        /// <summary>
        /// Returns true if the input location is matched by the allocation rules.
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public bool AcceptItem(LocationDefinition location)
        {
            return !ReferenceEquals(location, null) && locations.ContainsKey(location);
        }

        /// <summary>
        /// Compares two instances of the <see cref="ResourceAllocationFilter"/> class to see if they are considered
        /// the same by comparing the ResourcesFilter members.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // The schedule is not compared, so two filters over different schedules with equal
            // wildcards are equal.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return ResourcesFilter.Equals(((ResourceAllocationFilter)obj).ResourcesFilter);
        }

        /// <summary>
        /// Consistent with Equals, since both use only ResourcesFilter.
        /// </summary>
        public override int GetHashCode()
        {
            return ResourcesFilter.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("Resources filter {0}", ResourcesFilter);
        }
    }
}
