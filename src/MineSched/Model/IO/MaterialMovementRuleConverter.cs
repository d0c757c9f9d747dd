/*
 * Rewrites material movement rules after a scenario load so that underground mining locations with
 * identical outgoing rules share one generated MiningLocationsCollection.
 * ProcessLoadedMaterialMovementRules first maps each underground mining source location to a
 * SourceSignature of the rules that draw from it, then groups locations whose signatures match as
 * strings. Each group becomes a new collection, plus copies of its rules sourced from that
 * collection. A second pass disables each original rule that touched a grouped location, and
 * re-adds a copy sourced only from its other matched holders when there are any.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MineSched.Model.IO
{
    /// <summary>
    /// This processes a scenario that was loaded from an XML file with material movement rule with
    /// wildcard sources that include underground mines. If the underground bits deliver to different
    /// destinations, it splits sources into multiple collections with rules that use each of the
    /// collections.
    /// </summary>
    /// <remarks>
    /// There is duplicates detection here that is not really necessary, so it could be simplified quite a bit.
    /// </remarks>
    public class MaterialMovementRuleConverter
    {
        private Scenario scenario;

        public MaterialMovementRuleConverter(Scenario scenario)
        {
            this.scenario = scenario;
        }

        /// <summary>
        /// To call after the load process has been completed.
        /// </summary>
        public void ProcessLoadedMaterialMovementRules()
        {
            #region Aggregate new mining location collections
            // Keyed by underground mining location; each value collects the distinct rules that
            // can move material out of it. Rules whose destination is itself an underground mining
            // location are skipped and play no part in grouping.
            Dictionary<LocationDefinition, SourceSignature> sourceToSignature =
                    new Dictionary<LocationDefinition, SourceSignature>();

            //
            // Build set of equivalent UG mining locations
            //
            foreach (MaterialMovementRule rule in scenario.ScheduleDefinition.MaterialMovementRules)
            {
                if (!this.IsUndergroundMiningLocation(rule.DestinationLocation))
                {
                    // Only underground mining locations matched by the rule's source wildcard; a
                    // rule matching none adds nothing.
                    LocationDefinition[] sources = GetUGMiningSourceLocationDefinitions(rule);
                    foreach (LocationDefinition source in sources)
                    {
                        SourceSignature sig = null;

                        if (!sourceToSignature.TryGetValue(source, out sig))
                        {
                            sig = new SourceSignature();
                            sourceToSignature[source] = sig;
                        }

                        // SourceSignature.Add ignores a rule with the same full signature, source
                        // included.
                        sig.Add(rule);
                    }
                }
            }

            //
            // Foreach location to signature groups, create a new MiningLocationCollection containing
            // all the locations in the group, then create a new set of MaterialMovementRule in the scenario
            // based on each contained in the signature and reset the source to be the new collection.
            //
            List<IGrouping<SourceSignature, LocationDefinition>> itemsToConvert =
                    sourceToSignature.GroupBy(sig => sig.Value, sig => sig.Key, new SignatureEqualityComparer()).ToList();

            // Locations fall into one group when their sorted rule signatures match, with rule
            // sources ignored. Example: R1 (source "UG1 UG2 Pit1", to Crusher) and R2 (source
            // "UG2", to Dump) give UG1 {Crusher} and UG2 {Crusher, Dump}, so two collections are
            // made.
            foreach (IGrouping<SourceSignature, LocationDefinition> location in itemsToConvert)
            {
                MiningLocationsCollection collection = new MiningLocationsCollection()
                {
                    Name = ScheduleDefinition.GetUniqueName(this.scenario.ScheduleDefinition.Collections, "collection", "_", true, 1, 1),
                    Comment = "Generated from pre-7.1 Material Movement Rules"
                };

                // Added at once so that the next iteration's GetUniqueName call also checks
                // against this name.
                this.scenario.ScheduleDefinition.Collections.Add(collection);

                List<LocationDefinition> locations = location.ToList();
                foreach (LocationDefinition loc in locations)
                {
                    // Reassigns each grouped location's Collection, replacing whatever collection
                    // it had before.
                    loc.Collection = collection;
                }

                // Copies come from the group key's rules only; other members may hold different
                // rule objects, but those match in every field except the source.
                foreach (MaterialMovementRule rule in location.Key.Rules)
                {
                    MaterialMovementRule newRule = new MaterialMovementRule()
                    {
                        SourceLocationWildcard = new SpecificItemFilter(collection),
                        DestinationLocation = rule.DestinationLocation,
                        HaulageRouteWildcard = rule.HaulageRouteWildcard,
                        Active = rule.Active,
                        MaterialClassesWildcard = rule.MaterialClassesWildcard,
                        RatioOrPriority = rule.RatioOrPriority,
                        DateOrEvent = rule.DateOrEvent,
                        Delay = rule.Delay
                    };
                    this.scenario.ScheduleDefinition.MaterialMovementRules.Add(newRule);
                }

            }
            #endregion

            #region Create new rules with the new locations
            // Snapshot taken after the first pass, so it also holds the collection-sourced copies,
            // and adding rules below does not disturb the enumeration.
            MaterialMovementRule[] oldRules = this.scenario.ScheduleDefinition.MaterialMovementRules.ToArray();
            // Rules already disabled by an earlier group; compared by full signature, so a rule
            // equal to a processed one is skipped too.
            List<MaterialMovementRule> processedRules = new List<MaterialMovementRule>();
            foreach (IGrouping<SourceSignature, LocationDefinition> locationGrouping in itemsToConvert)
            {
                List<LocationDefinition> locFromSig = locationGrouping.ToList();
                // The filter runs lazily for each rule, so a rule is handled by at most the first
                // group that holds one of its underground sources.
                foreach (MaterialMovementRule rule in oldRules.Where(rule => !processedRules.Contains(rule, new RuleEqualityComparer())))
                {
                    if (!this.IsUndergroundMiningLocation(rule.DestinationLocation))
                    {
                        LocationDefinition[] sourceDefs = this.GetUGMiningSourceLocationDefinitions(rule);

                        foreach (LocationDefinition def in sourceDefs)
                        {
                            if (locFromSig.Contains(def))
                            {
                                // Source holders that are not underground mining locations,
                                // rebuilt as a name wildcard, or null when there are none. In the
                                // example, R1 yields a filter for Pit1 while R2 yields null.
                                ItemFilter inUgTruckLoc = this.GetNonUGMiningLocationsFromRuleSource(rule);

                                if (inUgTruckLoc != null)
                                {
                                    MaterialMovementRule newRule = new MaterialMovementRule()
                                    {
                                        SourceLocationWildcard = inUgTruckLoc,
                                        DestinationLocation = rule.DestinationLocation,
                                        HaulageRouteWildcard = rule.HaulageRouteWildcard,
                                        Active = rule.Active,
                                        MaterialClassesWildcard = rule.MaterialClassesWildcard,
                                        RatioOrPriority = rule.RatioOrPriority,
                                        DateOrEvent = rule.DateOrEvent,
                                        Delay = rule.Delay
                                    };

                                    // Skips the copy when an identical rule, same source text
                                    // included, is already in the scenario.
                                    if (!this.scenario.ScheduleDefinition.MaterialMovementRules.Contains(newRule, new RuleEqualityComparer()))
                                    {
                                        this.scenario.ScheduleDefinition.MaterialMovementRules.Add(newRule);
                                    }
                                }

                                // The original is kept but disabled whether or not a copy was
                                // made, because its underground sources are now covered by the
                                // collection rules.
                                rule.Active = false;
                                processedRules.Add(rule);
                                break;
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Filters every material holder through the rule's source wildcard and keeps underground
        /// mining locations; IsUndergroundMiningLocation already ensures the LocationDefinition
        /// type that OfType then casts to.
        /// </summary>
        private LocationDefinition[] GetUGMiningSourceLocationDefinitions(MaterialMovementRule rule)
        {
            LocationDefinition[] sourceDefs =
                    FilterHelper.Filter(this.scenario.ScheduleDefinition.MaterialHolders, rule.SourceLocationWildcard)
                            .Where(IsUndergroundMiningLocation).OfType<LocationDefinition>().ToArray();
            return sourceDefs;
        }

        /// <summary>
        /// Joins the names of the matched non-underground holders with spaces, e.g. "Pit1 Stock2",
        /// and parses the result back into a filter through the holder lookup. An empty list
        /// returns null, which tells the caller not to add a replacement rule.
        /// </summary>
        private ItemFilter GetNonUGMiningLocationsFromRuleSource(MaterialMovementRule rule)
        {
            ItemFilter filter = null;
            StringBuilder wildcardBuilder = new StringBuilder();
            IMaterialHolder[] fromTruckLoc =
                    FilterHelper.Filter(this.scenario.ScheduleDefinition.MaterialHolders, rule.SourceLocationWildcard)
                            .Where(holder => !this.IsUndergroundMiningLocation(holder)).ToArray();
            foreach (IMaterialHolder nonUG in fromTruckLoc)
            {
                wildcardBuilder.Append(nonUG.Name).Append(" ");
            }

            string matchedNonUgTruckLocs = wildcardBuilder.ToString().Trim();
            if (matchedNonUgTruckLocs.Length > 0)
            {
                filter = FilterHelper.WildcardToFilter<INamedObject>(matchedNonUgTruckLocs,
                        FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, this.scenario.ScheduleDefinition.MaterialHoldersLookup, true);
            }
            return filter;
        }

        /// <summary>
        /// True only for a LocationDefinition of type Mining with Underground configuration; null
        /// and other holder kinds give false through the as-cast.
        /// </summary>
        private bool IsUndergroundMiningLocation(IMaterialHolder holder)
        {
            LocationDefinition def = holder as LocationDefinition;
            return def != null && def.LocationType == LocationDefinition.LocationTypes.Mining &&
                   def.Configuration == LocationDefinition.LocationConfiguration.Underground;
        }

        /// <summary>
        /// Holds the distinct rules that feed one location and, in parallel, their source-free
        /// movement signatures, which decide the group the location joins.
        /// </summary>
        private class SourceSignature
        {
            public void Add(MaterialMovementRule rule)
            {
                if (!this.Rules.Contains(rule, new RuleEqualityComparer()))
                {
                    this.ruleSignatures.Add(RuleEqualityComparer.CreateRuleMovementSignature(rule));
                    this.Rules.Add(rule);
                }
            }

            /// <summary>
            /// Sorts the signatures in place so rule order does not matter, then ends each with
            /// '#', e.g. "Dump~...#Mill~...#"; SignatureEqualityComparer uses this text for both
            /// equality and hashing.
            /// </summary>
            public override string ToString()
            {
                this.ruleSignatures.Sort();
                return this.ruleSignatures.Aggregate("", (current, materialDestination) => current + materialDestination + "#");
            }

            public List<MaterialMovementRule> Rules
            {
                get { return this.rules; }
            }

            private readonly List<string> ruleSignatures = new List<string>();
            private readonly List<MaterialMovementRule> rules = new List<MaterialMovementRule>();
        }

        private class SignatureEqualityComparer : IEqualityComparer<SourceSignature>
        {
            public bool Equals(SourceSignature x, SourceSignature y)
            {
                return x.ToString().Equals(y.ToString());
            }

            public int GetHashCode(SourceSignature obj)
            {
                return obj.ToString().GetHashCode();
            }
        }

        /// <summary>
        /// Compares rules by string signature rather than by reference, so separately created rules
        /// with the same fields count as duplicates.
        /// </summary>
        private class RuleEqualityComparer : IEqualityComparer<MaterialMovementRule>
        {
            private const string Delimiter = "~";

            public bool Equals(MaterialMovementRule x, MaterialMovementRule y)
            {
                return CreateFullRuleSignature(x).Equals(CreateFullRuleSignature(y));
            }

            public int GetHashCode(MaterialMovementRule obj)
            {
                return CreateFullRuleSignature(obj).GetHashCode();
            }

            /// <summary>
            /// Covers every field except the source: destination name, material classes, haulage
            /// route, active flag, ratio or priority, date or event, and delay, joined by '~'. A
            /// null destination, class filter or date becomes empty text.
            /// </summary>
            public static string CreateRuleMovementSignature(MaterialMovementRule rule)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(rule.DestinationLocation != null ? rule.DestinationLocation.Name ?? string.Empty : string.Empty)
                        .Append(Delimiter).Append(rule.MaterialClassesWildcard != null ? rule.MaterialClassesWildcard.ToString() : string.Empty)
                        .Append(Delimiter).Append(rule.HaulageRouteWildcard)
                        .Append(Delimiter).Append(rule.Active)
                        .Append(Delimiter).Append(rule.RatioOrPriority)
                        .Append(Delimiter).Append(rule.DateOrEvent != null ? rule.DateOrEvent.ToString() : string.Empty)
                        .Append(Delimiter).Append(rule.Delay);
                return builder.ToString();
            }

            /// <summary>
            /// Puts the source wildcard text in front of the movement signature, with empty text
            /// for a null source, so rules that differ only in source are distinct here.
            /// </summary>
            private static string CreateFullRuleSignature(MaterialMovementRule rule)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(rule.SourceLocationWildcard != null ? rule.SourceLocationWildcard.ToString() : "").Append(Delimiter)
                        .Append(CreateRuleMovementSignature(rule));
                return builder.ToString();
            }
        }
    }
}
