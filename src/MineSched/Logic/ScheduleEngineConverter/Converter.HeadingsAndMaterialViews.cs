/*
 * Adapts the schedule definition and development design into the views and loaders the schedule
 * engine queries: headings and material qualities selected by filter, each heading's chunks turned
 * into mining blocks with totals, and filters over collections, development groups and fill
 * locations mapped to their setup objects. The nested views keep a reference to the owning
 * Converter and read its lookup tables (headingLookup, collectionToLocationLookup,
 * fillLocationLookup, qualityLookup), so those tables must be filled before any view is queried.
 * The heading loader builds its chunks once and uses them for both block loading and totals, so
 * the summary agrees with what is loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using MineSched.Exceptions;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Results;
using MineSched.Results.Helpers.Material;
using MineSched.ScheduleEngine;
using MineSched.ScheduleEngine.Public;
using MineSched.ScheduleEngine.Public.Loaders;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;
using MineSched.Logic.Development;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Maths;

using MaterialType = MineSched.Results.Types.MaterialTypes.MaterialClass;
using MineSched.Expression;

using static MineSched.Model.FilterHelper;

namespace MineSched.Logic.ScheduleEngineConverter
{
    /// <summary>
    /// Adapt a standard scenario to the ScheduleEngine
    /// </summary>
    partial class Converter : IActivityScenarioView, ILocationsView
    {
        internal class HeadingsView : IHeadingsView
        {
            private readonly Converter converter;

            /// <summary>
            /// Results per filter, keyed by ItemFilter equality. Nothing here removes entries, so
            /// later design changes are not seen by a filter already asked for.
            /// </summary>
            private readonly Dictionary<ItemFilter, Heading[]> cache = new Dictionary<ItemFilter, Heading[]>();

            public HeadingsView(Converter converter)
            {
                this.converter = converter;
            }

            public IEnumerable<Heading> GetDevelopmentHeadings(ItemFilter filter)
            {
                // Test caching
                Heading[] result;
                if (cache.TryGetValue(filter, out result))
                {
                    return result;
                }

                // A specific-item filter yields the item only if it is a Heading present in
                // headingLookup; otherwise result stays null and becomes an empty array below.
                if (filter is SpecificItemFilter)
                {
                    // We're only looking for specific items, so don't waste time filtering all the others out
                    var pH = ((SpecificItemFilter)filter).Item as Heading;
                    if (pH != null && converter.headingLookup.ContainsKey(pH))
                    {
                        result = new Heading[] { pH };
                    }
                }
                else
                {
                    result = converter.ScheduleDefinition.DevelopmentSetup.Design.Headings.Filter(filter).ToArray();
                }

                // Make sure we're not passing nulls back out again
                result = result != null ? result : new Heading[0];
                // Empty results are cached too, so a repeated miss returns at once.
                cache[filter] = result;
                return result;
            }

            

            public decimal GetShorteningAtStart(Heading heading)
            {
                // Note that this is only the value for block type standard
                return (decimal)converter.GetEngineHeading(heading).Start;
            }
        }

        private partial class HeadingBlockLoader : BlockMakerBase, IMiningModelLoader, IMiningModelLoaderWithSummary
        {
            public override void Load(WritableMiningBlockContainer target, IEngineFeedback feedback)
            {
                // One subset per heading, in group "1", shared by every block of this heading so
                // all its material reports together; it matches GroupNames.
                var headingSubset = new Results.Types.LocationTypes.SubsetTypes.BlockSubset(heading.Name, "1", converter.headingLookup[heading].MiningLocation, 0, null);

                foreach (var c in EnsureChunks())
                {
                    // Edge of a cube with the chunk's volume, e.g. volume 27 gives edge 3, applied
                    // to all three axes of the block bounds.
                    double volumeCubeEdge = Math.Pow(c.Volume, 1.0 / 3.0);
                    target.Add(c.Centre, delegate (WritableMiningBlock block) {
                        block.Bounds = new AABox(c.Centre, new Vector3(volumeCubeEdge, volumeCubeEdge, volumeCubeEdge));
                        // Length, volume and mass all go on the undefined material class; volume
                        // is floored at 0.01 so a zero or negative chunk volume still gives a
                        // positive amount. GetTotal adds the same three values and must stay in
                        // step with this.
                        block.SetMaterial(
                            M(converter.undefined, Results.Helpers.Material.Quantity.FromAggregate(c.Length,Results.Types.MaterialTypes.StandardMeasure.Length)),
                            M(converter.undefined, Results.Helpers.Material.Quantity.FromAggregate(Math.Max(c.Volume,0.01), Results.Types.MaterialTypes.StandardMeasure.Volume)),
                            M(converter.undefined,Results.Helpers.Material.Quantity.FromAggregate(c.Mass,Results.Types.MaterialTypes.StandardMeasure.Mass))
                            );
                        block.ResultsSubset = headingSubset;
                    });
                }
            }

            /// <summary>
            /// Chunks are built on first use and materialised with ToArray, so Load and GetTotal
            /// share one set and the chunking runs once per loader. The ShortenHeadings setting
            /// picks shortened or standard heading lengths.
            /// </summary>
            private IEnumerable<Chunk> EnsureChunks()
            {
                if(chunks == null)
                {
                    chunks = Chunking.CreateChunks(heading, converter.scenario.ScheduleDefinition.DevelopmentSetup.Design.Parameters, ChunkSizing.UseProfileSize, converter.scenario.ScheduleDefinition.DevelopmentSetup.ShortenHeadings ? HeadingShortenMethod.Shortened : HeadingShortenMethod.Standard, converter.lineCleaner).ToArray();
                }
                return chunks;
            }



            /// <summary>
            /// The description is ignored: every block of this loader is in the single group.
            /// </summary>
            public override string[] PeekGroupNames(Results.Types.LocationTypes.SpatialLocationDescription description)
            {
                return GroupNames;
            }

            public override string[] GroupNames
            {
                get
                {
                    // A new array each call, so callers cannot alter the loader's group list.
                    return new string[] { "1" };
                }
            }

            IMiningModelLoader IMiningModelLoaderWithSummary.Loader { get { return this; } }

            IMiningModelSummary IMiningModelLoaderWithSummary.Summary { get { return this; } }

            /// <summary>
            /// Sums per chunk exactly what Load puts on each block, including the 0.01 volume
            /// floor, so the summary equals the loaded material.
            /// </summary>
            public override Results.Helpers.Material.ImmutableCombinedQuantity GetTotal()
            {
                var result = new Results.Helpers.Material.CombinedQuantity();
                foreach (var c in EnsureChunks())
                {
                    result.Add(converter.undefined, Results.Helpers.Material.Quantity.FromAggregate(c.Length, Results.Types.MaterialTypes.StandardMeasure.Length));
                    result.Add(converter.undefined, Results.Helpers.Material.Quantity.FromAggregate(Math.Max(c.Volume, 0.01), Results.Types.MaterialTypes.StandardMeasure.Volume));
                    result.Add(converter.undefined, Results.Helpers.Material.Quantity.FromAggregate(c.Mass, Results.Types.MaterialTypes.StandardMeasure.Mass));
                }
                return result;
            }

            /// <summary>
            /// "1" is the only group, so any request naming it gets the whole total (once, even if
            /// named twice) and any other request gets an empty quantity.
            /// </summary>
            public override Results.Helpers.Material.ImmutableCombinedQuantity GetTotal(GroupSubset[] subsets)
            {
                if (subsets.Any(g => g.GroupName == "1"))
                {
                    return GetTotal();
                }
                else
                {
                    return new Results.Helpers.Material.CombinedQuantity();
                }
            }

            /// <summary>
            /// Holds nothing that needs releasing.
            /// </summary>
            public void Dispose()
            {
            }
        }

        class MaterialView : IMaterialView
        {
            private Converter converter;

            public MaterialView(Converter converter)
            {
                this.converter = converter;
            }

            public Results.Types.MaterialTypes.Measure GetQuality(string name)
            {
                return converter.GetMeasure(name);
            }

            /// <summary>
            /// Filters the quality definitions, then maps each by its name through qualityLookup to
            /// the engine's quality object.
            /// </summary>
            public Results.Types.MaterialTypes.Quality[] GetQualities(ItemFilter filter)
            {
                var qualities = converter.ScheduleDefinition.MaterialQualityDefinitions.Filter(filter);

                var result = qualities.Select(q => converter.qualityLookup[q.Name]);
                return result.ToArray();
            }

            public Results.Helpers.Material.MaterialClassSubset AllMaterials => converter.ss.AllMaterials;

            public Results.Types.MaterialTypes.Measure AncillaryMeasure => converter.AncillaryActivityCommonUnit;

            public Results.Helpers.Material.MaterialClassSubset GetMaterialClasses(ItemFilter filter)
            {
                return converter.GetMaterialClasses(filter);
            }
        }

        /// <summary>
        /// Test what's at a location. Returns the known headings matching the wildcard
        /// </summary>
        /// <param name="locationWildcard"></param>
        /// <returns></returns>
        public IEnumerable<Tuple<Heading, MiningLocationSetup>> GetHeadingsFromLocationWildcard(ItemFilter locationWildcard)
        {
            // An empty wildcard matches every heading; each match is paired with its setup from
            // headingLookup. The iterator is lazy, so the filter runs only when the caller
            // enumerates.
            foreach(var pH in ScheduleDefinition.DevelopmentSetup.Design.GetHeadingsByFilter(locationWildcard, FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll))
            {
                yield return new Tuple<Heading, MiningLocationSetup>(pH, headingLookup[pH]);
            }                
        }

        public IEnumerable<MiningLocationSetup> GetMiningLocationsInCollections(ItemFilter filter)
        {
            IEnumerable<MiningLocationsCollection> collections = ScheduleDefinition.Collections.Filter(filter);
            List<MiningLocationSetup> ss;

            // Collections without an entry in collectionToLocationLookup contribute nothing.
            foreach (var pCollection in collections)
            {
                // Does the collection contain phases?
                if(collectionToLocationLookup.TryGetValue(pCollection, out ss))
                {
                    // if so, return each phase
                    // In this implementation each phase is a MiningLocation - a unit of work
                    foreach (var mls in ss)
                    {
                        yield return mls;
                    }
                }
                
            }

        }

        public IEnumerable<MiningLocationSetup> GetHeadingsForDevelopmentGroups(ItemFilter filter)
        {
            // Only active development collections are considered. For each, every design heading
            // is scanned, so cost grows with collections times headings.
            var developmentCollections = ScheduleDefinition.DevelopmentCollections.Where(c => c.Active).Filter(filter);
            foreach (var pC in developmentCollections)
            {
                foreach (var pH in ScheduleDefinition.DevelopmentSetup.Design.Headings)
                {
                    // do we know about? (it may be excluded)
                    if (pH.Collection == pC && headingLookup.TryGetValue(pH, out var mls))
                    {
                        // if so, return it. We ignore phase filters (they should all pass)
                        yield return mls;
                    }
                }
            }
        }

        public IEnumerable<FillLocationSetup> GetFillLocations(ItemFilter filter)
        {
            // Only active locations of the fill type are matched before the filter is applied;
            // each is then mapped to its setup through fillLocationLookup.
            foreach (var pL in ScheduleDefinition.Locations.Where(l => l.Active && l.LocationType == LocationDefinition.LocationTypes.Fill).Filter(filter))
            {
                yield return fillLocationLookup[pL];
            }
        }

    }
}
