/*
 * Keeps, for every record type the V1 results format writes, a TwoWayDictionary between uint
 * numbers and instances together with the writer for that type, and for ten types a further
 * List<uint>. The constructor asks the stream fetcher for one data stream per record type and
 * hands it to the matching writer. All of this state belongs to one ValueWriter instance. Fields
 * and bindings follow the same order, by the record type's simple name, so a missing or mismatched
 * pair shows up when the two lists are read side by side. Eleven writers are created but given no
 * stream: Block, GeologicalModel, Location, MiningLocation, Resource, SpatialLocation, Target and
 * the four IReadOnly factor interfaces.
 */
using System.Collections.Generic;

using MineSched.Exceptions;

namespace MineSched.Results.IO.V1
{
    internal partial class ValueWriter
    {
        /// <summary>
        /// Each record type gets three members: a two-way index between uint numbers and instances,
        /// a writer for that type, and sometimes a plain uint list. All of them are created by
        /// field initialisers, which C# runs before the constructor body. So every writer object
        /// already exists when the constructor assigns its dataWriter.
        /// </summary>
        private TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.ActivityDateRange> index_MineSched_Results_Types_ActivityTypes_ActivityDateRange =
            new TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.ActivityDateRange>();

        /// <summary>
        /// This uint list sits beside the two-way index and is kept only for some types, including
        /// ActivityDateRange. Types without one hold just the index and the writer.
        /// </summary>
        private List<uint>
            specificTypeIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange = new List<uint>();

        /// <summary>
        /// This writer is bound to the ActivityDateRange stream in the constructor. Until then its
        /// dataWriter has whatever default the writer class gives it.
        /// </summary>
        private MineSched.Results.IO.V1.Types.ActivityTypes.ActivityDateRangeWriter
            writer_MineSched_Results_Types_ActivityTypes_ActivityDateRange =
                new MineSched.Results.IO.V1.Types.ActivityTypes.ActivityDateRangeWriter();

        /// <summary>
        /// The index key is uint, so a type can hold at most uint.MaxValue + 1 distinct numbers.
        /// </summary>
        private TwoWayDictionary<uint, MineSched.Results.Types.PrecedenceTypes.ActivityPrecedence>
            index_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence =
                new TwoWayDictionary<uint, MineSched.Results.Types.PrecedenceTypes.ActivityPrecedence>();

        /// <summary>
        /// ActivityPrecedence has no specificTypeIndex list, so, like most of the types here, it is
        /// held by just its index and this writer.
        /// </summary>
        private MineSched.Results.IO.V1.Types.PrecedenceTypes.ActivityPrecedenceWriter
            writer_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence =
                new MineSched.Results.IO.V1.Types.PrecedenceTypes.ActivityPrecedenceWriter();

        /// <summary>
        /// The table types under Tables.Implementation follow the same index-and-writer pattern as
        /// the value types. Their writers come from the Impl namespace rather than Types.
        /// </summary>
        private TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.ActivityTable>
            index_MineSched_Results_Tables_Implementation_ActivityTable =
                new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.ActivityTable>();

        /// <summary>
        /// The writer's name drops the Tables.Implementation part of the record's namespace, so the
        /// typeof in the constructor, not the writer's class name, says which table stream it gets.
        /// </summary>
        private MineSched.Results.IO.V1.Impl.ActivityTableWriter
            writer_MineSched_Results_Tables_Implementation_ActivityTable =
                new MineSched.Results.IO.V1.Impl.ActivityTableWriter();

        /// <summary>
        /// ActivityType instances are numbered in their own index, independent of the activity
        /// date-range types that share the ActivityTypes namespace.
        /// </summary>
        private TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.ActivityType>
            index_MineSched_Results_Types_ActivityTypes_ActivityType =
                new TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.ActivityType>();

        /// <summary>
        /// Only this writer's dataWriter is assigned later; the field keeps the writer instance
        /// created here.
        /// </summary>
        private MineSched.Results.IO.V1.Types.ActivityTypes.ActivityTypeWriter
            writer_MineSched_Results_Types_ActivityTypes_ActivityType =
                new MineSched.Results.IO.V1.Types.ActivityTypes.ActivityTypeWriter();

        /// <summary>
        /// AncillaryActivityMeasure sits in MaterialTypes beside Measure, MaterialMeasure and
        /// StandardMeasure, but each of the four numbers its instances in a separate index.
        /// </summary>
        private TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure>
            index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure =
                new TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure>();

        private MineSched.Results.IO.V1.Types.MaterialTypes.AncillaryActivityMeasureWriter
            writer_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure =
                new MineSched.Results.IO.V1.Types.MaterialTypes.AncillaryActivityMeasureWriter();

        /// <summary>
        /// Resource records come in three families in ResourceTypes: AncillaryActivityResource,
        /// MiningResource and Resource. Each family is numbered in its own index, so a number is
        /// meaningful only within its family.
        /// </summary>
        private TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.AncillaryActivityResource>
            index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource =
                new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.AncillaryActivityResource>();

        private MineSched.Results.IO.V1.Types.ResourceTypes.AncillaryActivityResourceWriter
            writer_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource =
                new MineSched.Results.IO.V1.Types.ResourceTypes.AncillaryActivityResourceWriter();

        /// <summary>
        /// The capacity of an ancillary activity resource is indexed apart from
        /// MiningResourceCapacity and ResourceCapacity. Of the three capacity types, only
        /// ResourceCapacity also keeps a specificTypeIndex list.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.AncillaryActivityResourceCapacity>
            index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity =
                new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.AncillaryActivityResourceCapacity>();

        private
            MineSched.Results.IO.V1.Types.ResourceTypes.AncillaryActivityResourceCapacityWriter
            writer_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity =
                new MineSched.Results.IO.V1.Types.ResourceTypes.AncillaryActivityResourceCapacityWriter();

        /// <summary>
        /// Activity, Bench, Group and Location date ranges each have their own index. Among them
        /// only ActivityDateRange is paired with a specificTypeIndex list.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.BenchActivityDateRange>
            index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange =
                new TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.BenchActivityDateRange>();

        private
            MineSched.Results.IO.V1.Types.ActivityTypes.BenchActivityDateRangeWriter
            writer_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange =
                new MineSched.Results.IO.V1.Types.ActivityTypes.BenchActivityDateRangeWriter();

        /// <summary>
        /// This is the first of ten mining method types indexed one by one: Benches, BenchPolygons,
        /// Heading, MiningMethod, MiningMethodWithElevation, Polygon, SlopingFaces, Solids, Stope
        /// and Whole.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod>
            index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod =
                new TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod>();

        private
            MineSched.Results.IO.V1.Types.MiningMethodTypes.BenchesMiningMethodWriter
            writer_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod =
                new
                    MineSched.Results.IO.V1.Types.MiningMethodTypes.BenchesMiningMethodWriter();

        /// <summary>
        /// BenchPolygonsMiningMethod, in MiningMethodTypes, and BenchPolygonSubset, in
        /// LocationTypes.SubsetTypes, differ by a plural letter and a namespace. Their indexes and
        /// writers are unrelated.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod>
            index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod =
                new TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod>();

        private
            MineSched.Results.IO.V1.Types.MiningMethodTypes.BenchPolygonsMiningMethodWriter
            writer_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod =
                new
                    MineSched.Results.IO.V1.Types.MiningMethodTypes.
                    BenchPolygonsMiningMethodWriter();

        /// <summary>
        /// This is the first of five subset types (BenchPolygon, Bench, Block, Polygon and Solid),
        /// all in LocationTypes.SubsetTypes and each numbered separately.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset>
            index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.BenchPolygonSubsetWriter
            writer_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset =
                new
                    MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.BenchPolygonSubsetWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset>
            index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.BenchSubsetWriter
            writer_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset =
                new MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.BenchSubsetWriter();

        /// <summary>
        /// Block, FillBlock and MiningBlock in BlockTypes are indexed separately, so the same uint
        /// can stand for different instances in each.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.BlockTypes.Block>
            index_MineSched_Results_Types_LocationTypes_BlockTypes_Block =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.BlockTypes.Block>();

        /// <summary>
        /// Of the three block writers, only this one is left out of the constructor's bindings; the
        /// FillBlock and MiningBlock writers each get a stream.
        /// </summary>
        private
            MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes.BlockWriter
            writer_MineSched_Results_Types_LocationTypes_BlockTypes_Block =
                new MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes.BlockWriter();

        /// <summary>
        /// BlockFraction, FillBlockFraction and MiningBlockFraction each have an index. Only
        /// BlockFraction's index is paired with the specificTypeIndex list that follows it.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction>
            index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction =
                new TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction
                >();

        /// <summary>
        /// BlockFraction is one of the types that also keeps a separate uint list next to its
        /// index.
        /// </summary>
        private List<uint>
            specificTypeIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction = new List<uint>();

        private MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes.BlockFractionWriter
            writer_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction =
                new
                    MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes.
                    BlockFractionWriter();

        /// <summary>
        /// BlockModel, CSVModel and GeologicalModel in GeologicalModelTypes are indexed apart.
        /// GeologicalModelTable has yet another index under Tables.Implementation.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.GeologicalModelTypes.BlockModel>
            index_MineSched_Results_Types_GeologicalModelTypes_BlockModel =
                new TwoWayDictionary<uint, MineSched.Results.Types.GeologicalModelTypes.BlockModel>();

        private
            MineSched.Results.IO.V1.Types.GeologicalModelTypes.BlockModelWriter
            writer_MineSched_Results_Types_GeologicalModelTypes_BlockModel =
                new MineSched.Results.IO.V1.Types.GeologicalModelTypes.BlockModelWriter();

        /// <summary>
        /// BlockSubset is the only one of the five subset types whose index has a specificTypeIndex
        /// list beside it.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset>
            index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset>();

        /// <summary>
        /// BlockSubset also keeps a separate uint list next to its index.
        /// </summary>
        private List<uint>
            specificTypeIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset = new List<uint>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.BlockSubsetWriter
            writer_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset =
                new MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.BlockSubsetWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.GeologicalModelTypes.CSVModel>
            index_MineSched_Results_Types_GeologicalModelTypes_CSVModel =
                new TwoWayDictionary<uint, MineSched.Results.Types.GeologicalModelTypes.CSVModel>();

        private
            MineSched.Results.IO.V1.Types.GeologicalModelTypes.CSVModelWriter
            writer_MineSched_Results_Types_GeologicalModelTypes_CSVModel =
                new MineSched.Results.IO.V1.Types.GeologicalModelTypes.CSVModelWriter();

        /// <summary>
        /// DevelopmentDetail is the only type indexed from DevelopmentTypes. DevelopmentLocation,
        /// indexed next, belongs to LocationTypes.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail>
            index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail =
                new TwoWayDictionary<uint, MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail>();

        private
            MineSched.Results.IO.V1.Types.DevelopmentTypes.
            DevelopmentDetailWriter
            writer_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail =
                new
                    MineSched.Results.IO.V1.Types.DevelopmentTypes.
                    DevelopmentDetailWriter();

        /// <summary>
        /// DevelopmentLocation is one of several LocationTypes records with their own index,
        /// alongside Location, MiningLocation, FillLocation, ProductionLocation, SpatialLocation,
        /// Stockpile and Process.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.DevelopmentLocation>
            index_MineSched_Results_Types_LocationTypes_DevelopmentLocation =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.DevelopmentLocation>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.
            DevelopmentLocationWriter
            writer_MineSched_Results_Types_LocationTypes_DevelopmentLocation =
                new
                    MineSched.Results.IO.V1.Types.LocationTypes.
                    DevelopmentLocationWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock>
            index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes.FillBlockWriter
            writer_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock =
                new MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes.FillBlockWriter();

        /// <summary>
        /// FillBlockFraction has only an index and a writer, with no specificTypeIndex list, unlike
        /// BlockFraction.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.MiningActivityTypes.
            FillBlockFraction>
            index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction =
                new TwoWayDictionary<uint,
                    MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction
                >();

        private
            MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes.
            FillBlockFractionWriter
            writer_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction =
                new
                    MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes.
                    FillBlockFractionWriter();

        /// <summary>
        /// FillLocation has its own index even though Location also has one, so the two number
        /// spaces do not relate to each other.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.FillLocation>
            index_MineSched_Results_Types_LocationTypes_FillLocation =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.FillLocation>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.FillLocationWriter
            writer_MineSched_Results_Types_LocationTypes_FillLocation =
                new MineSched.Results.IO.V1.Types.LocationTypes.FillLocationWriter();

        /// <summary>
        /// GeologicalModel is indexed like its neighbours, but its writer is one of those the
        /// constructor leaves unbound.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.GeologicalModelTypes.GeologicalModel>
            index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel =
                new TwoWayDictionary<uint, MineSched.Results.Types.GeologicalModelTypes.GeologicalModel>();

        /// <summary>
        /// The constructor binds the BlockModel, CSVModel and GeologicalModelTable writers, but not
        /// this one.
        /// </summary>
        private
            MineSched.Results.IO.V1.Types.GeologicalModelTypes.GeologicalModelWriter
            writer_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel =
                new MineSched.Results.IO.V1.Types.GeologicalModelTypes.GeologicalModelWriter();

        /// <summary>
        /// This is the second table type in name order after ActivityTable. Its writer comes from
        /// the Impl namespace.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.GeologicalModelTable>
            index_MineSched_Results_Tables_Implementation_GeologicalModelTable =
                new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.GeologicalModelTable>();

        private
            MineSched.Results.IO.V1.Impl.GeologicalModelTableWriter
            writer_MineSched_Results_Tables_Implementation_GeologicalModelTable =
                new MineSched.Results.IO.V1.Impl.GeologicalModelTableWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.GroupActivityDateRange>
            index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange =
                new TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.GroupActivityDateRange>();

        private
            MineSched.Results.IO.V1.Types.ActivityTypes.GroupActivityDateRangeWriter
            writer_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange =
                new MineSched.Results.IO.V1.Types.ActivityTypes.GroupActivityDateRangeWriter();

        /// <summary>
        /// Group and Location forms of ancillary activity, and of ancillary activity work, make
        /// four separate indexes in AncillaryActivityTypes.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity
            >
            index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity =
                new TwoWayDictionary<uint,
                    MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity
                >();

        private
            MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWriter
            writer_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity =
                new
                    MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes.
                    GroupAncillaryActivityWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork
            >
            index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork =
                new TwoWayDictionary<uint,
                    MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork
                >();

        private
            MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWorkWriter
            writer_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork =
                new
                    MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes.
                    GroupAncillaryActivityWorkWriter();

        /// <summary>
        /// HaulageRouteExpression shares MaterialMovementTypes with MaterialMovement and
        /// StartingSockpileBalance, and each of the three is numbered in its own index.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression>
            index_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression =
                new TwoWayDictionary<uint, MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression>();

        private
            MineSched.Results.IO.V1.Types.MaterialMovementTypes.HaulageRouteExpressionWriter
            writer_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression =
                new
                    MineSched.Results.IO.V1.Types.MaterialMovementTypes.
                    HaulageRouteExpressionWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod>
            index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod
                = new TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod>();

        private
            MineSched.Results.IO.V1.Types.MiningMethodTypes.HeadingMiningMethodWriter
            writer_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod
                = new MineSched.Results.IO.V1.Types.MiningMethodTypes.HeadingMiningMethodWriter();

        /// <summary>
        /// The material helper types are indexed the same way. Their writers come from the
        /// Materials namespace.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Helpers.Material.ImmutableCombinedQuantity>
            index_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity =
                new TwoWayDictionary<uint, MineSched.Results.Helpers.Material.ImmutableCombinedQuantity>();

        /// <summary>
        /// Quantity, in the same Helpers.Material namespace, has a separate index and writer, so an
        /// ImmutableCombinedQuantity and a Quantity never share a number space here.
        /// </summary>
        private
            MineSched.Results.IO.V1.Materials.ImmutableCombinedQuantityWriter
            writer_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity =
                new
                    MineSched.Results.IO.V1.Materials.
                    ImmutableCombinedQuantityWriter();

        /// <summary>
        /// This index is keyed on an interface type, so any implementation of
        /// IReadOnlyMaterialClassAndMeasureSpecificFactors can be held in it.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Helpers.Material.IReadOnlyMaterialClassAndMeasureSpecificFactors>
            index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors =
                new
                    TwoWayDictionary
                        <uint,
                            MineSched.Results.Helpers.Material.IReadOnlyMaterialClassAndMeasureSpecificFactors>();

        /// <summary>
        /// None of the four factor-interface writers, this one included, is given a stream in the
        /// constructor.
        /// </summary>
        private
            MineSched.Results.IO.V1.Materials.IReadOnlyMaterialClassAndMeasureSpecificFactorsWriter
            writer_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors =
                new
                    MineSched.Results.IO.V1.Materials.
                    IReadOnlyMaterialClassAndMeasureSpecificFactorsWriter();

        /// <summary>
        /// Keyed on an interface like its neighbour, so instances of any implementing class are
        /// numbered together in this one index.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Helpers.Material.IReadOnlyMaterialClassSpecificFactors>
            index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors =
                new
                    TwoWayDictionary
                        <uint, MineSched.Results.Helpers.Material.IReadOnlyMaterialClassSpecificFactors>();

        /// <summary>
        /// Like the other factor-interface writers, this one is created here but not bound to a
        /// stream.
        /// </summary>
        private
            MineSched.Results.IO.V1.Materials.IReadOnlyMaterialClassSpecificFactorsWriter
            writer_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors =
                new
                    MineSched.Results.IO.V1.Materials.
                    IReadOnlyMaterialClassSpecificFactorsWriter();

        /// <summary>
        /// Process factors held through this interface are indexed apart from the ProcessFactor
        /// record type in LocationTypes, which has its own index and writer.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Helpers.Material.IReadOnlyProcessFactors>
            index_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors =
                new TwoWayDictionary<uint, MineSched.Results.Helpers.Material.IReadOnlyProcessFactors>();

        private
            MineSched.Results.IO.V1.Materials.IReadOnlyProcessFactorsWriter
            writer_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors =
                new MineSched.Results.IO.V1.Materials.IReadOnlyProcessFactorsWriter();

        /// <summary>
        /// The swell factors are the last of the four factor interfaces under Helpers.Material,
        /// whose writers all come from IO.V1.Materials.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Helpers.Material.IReadOnlySwellFactors>
            index_MineSched_Results_Helpers_Material_IReadOnlySwellFactors =
                new TwoWayDictionary<uint, MineSched.Results.Helpers.Material.IReadOnlySwellFactors>();

        /// <summary>
        /// No stream is assigned to this writer in the constructor; binding resumes with
        /// LastBlockMined.
        /// </summary>
        private
            MineSched.Results.IO.V1.Materials.IReadOnlySwellFactorsWriter
            writer_MineSched_Results_Helpers_Material_IReadOnlySwellFactors =
                new MineSched.Results.IO.V1.Materials.IReadOnlySwellFactorsWriter();

        /// <summary>
        /// LastBlockMined sits in MiningActivityTypes with the three block-fraction types but keeps
        /// no specificTypeIndex list.
        /// </summary>
        private
            TwoWayDictionary<uint,
                MineSched.Results.Types.ActivityTypes.MiningActivityTypes.LastBlockMined
            >
            index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined =
                new TwoWayDictionary<uint,
                    MineSched.Results.Types.ActivityTypes.MiningActivityTypes.LastBlockMined
                >();

        private
            MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes.LastBlockMinedWriter
            writer_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined =
                new
                    MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes.
                    LastBlockMinedWriter();

        /// <summary>
        /// Location has an index of its own, separate from those of FillLocation, MiningLocation
        /// and the other location types. A number taken from one of these indexes means nothing in
        /// another.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.Location>
            index_MineSched_Results_Types_LocationTypes_Location =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.Location>();

        /// <summary>
        /// The constructor binds the writers of FillLocation, DevelopmentLocation,
        /// ProductionLocation, Process and Stockpile, but not this Location writer.
        /// </summary>
        private
            MineSched.Results.IO.V1.Types.LocationTypes.LocationWriter
            writer_MineSched_Results_Types_LocationTypes_Location =
                new MineSched.Results.IO.V1.Types.LocationTypes.LocationWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.LocationActivityDateRange>
            index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange =
                new TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.LocationActivityDateRange>();

        private
            MineSched.Results.IO.V1.Types.ActivityTypes.LocationActivityDateRangeWriter
            writer_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange =
                new MineSched.Results.IO.V1.Types.ActivityTypes.LocationActivityDateRangeWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.
            LocationAncillaryActivity>
            index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity =
                new TwoWayDictionary<uint,
                    MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivity
                >();

        private
            MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes.
            LocationAncillaryActivityWriter
            writer_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity =
                new
                    MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes.
                    LocationAncillaryActivityWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.
            LocationAncillaryActivityWork>
            index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork =
                new TwoWayDictionary<uint,
                    MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivityWork
                >();

        private
            MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes.
            LocationAncillaryActivityWorkWriter
            writer_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork =
                new
                    MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes.
                    LocationAncillaryActivityWorkWriter();

        /// <summary>
        /// The location table's index and writer fall among the location record types by name
        /// order, rather than being grouped with the other tables.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.LocationTable>
            index_MineSched_Results_Tables_Implementation_LocationTable =
                new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.LocationTable>();

        private
            MineSched.Results.IO.V1.Impl.LocationTableWriter
            writer_MineSched_Results_Tables_Implementation_LocationTable =
                new MineSched.Results.IO.V1.Impl.LocationTableWriter();

        /// <summary>
        /// MaterialClass has a plain index with no specificTypeIndex list, unlike MaterialMeasure
        /// and Measure, which are declared next.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.MaterialClass>
            index_MineSched_Results_Types_MaterialTypes_MaterialClass =
                new TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.MaterialClass>();

        private
            MineSched.Results.IO.V1.Types.MaterialTypes.MaterialClassWriter
            writer_MineSched_Results_Types_MaterialTypes_MaterialClass =
                new MineSched.Results.IO.V1.Types.MaterialTypes.MaterialClassWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.MaterialMeasure>
            index_MineSched_Results_Types_MaterialTypes_MaterialMeasure =
                new TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.MaterialMeasure>();

        /// <summary>
        /// MaterialMeasure keeps a separate uint list alongside its index.
        /// </summary>
        private List<uint>
            specificTypeIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure = new List<uint>();

        private MineSched.Results.IO.V1.Types.MaterialTypes.MaterialMeasureWriter
            writer_MineSched_Results_Types_MaterialTypes_MaterialMeasure =
                new MineSched.Results.IO.V1.Types.MaterialTypes.MaterialMeasureWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.MaterialMovementTypes.MaterialMovement>
            index_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement =
                new TwoWayDictionary<uint, MineSched.Results.Types.MaterialMovementTypes.MaterialMovement>();

        private
            MineSched.Results.IO.V1.Types.MaterialMovementTypes.MaterialMovementWriter
            writer_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement =
                new MineSched.Results.IO.V1.Types.MaterialMovementTypes.MaterialMovementWriter();

        /// <summary>
        /// The table form of material movements is indexed separately from the MaterialMovement
        /// records themselves.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.MaterialMovementTable>
            index_MineSched_Results_Tables_Implementation_MaterialMovementTable =
                new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.MaterialMovementTable>();

        private
            MineSched.Results.IO.V1.Impl.MaterialMovementTableWriter
            writer_MineSched_Results_Tables_Implementation_MaterialMovementTable =
                new MineSched.Results.IO.V1.Impl.MaterialMovementTableWriter();

        private TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.MaterialTable>
            index_MineSched_Results_Tables_Implementation_MaterialTable =
                new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.MaterialTable>();

        private MineSched.Results.IO.V1.Impl.MaterialTableWriter
            writer_MineSched_Results_Tables_Implementation_MaterialTable =
                new MineSched.Results.IO.V1.Impl.MaterialTableWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.Measure>
            index_MineSched_Results_Types_MaterialTypes_Measure =
                new TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.Measure>();

        /// <summary>
        /// Measure keeps a separate uint list alongside its index, as MaterialMeasure does.
        /// </summary>
        private List<uint>
            specificTypeIndex_MineSched_Results_Types_MaterialTypes_Measure = new List<uint>();

        private MineSched.Results.IO.V1.Types.MaterialTypes.MeasureWriter
            writer_MineSched_Results_Types_MaterialTypes_Measure =
                new MineSched.Results.IO.V1.Types.MaterialTypes.MeasureWriter();

        /// <summary>
        /// MemoryScheduleResults is indexed and given an Impl writer in the same way as the table
        /// types in Tables.Implementation.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.MemoryScheduleResults>
            index_MineSched_Results_Tables_Implementation_MemoryScheduleResults =
                new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.MemoryScheduleResults>();

        private
            MineSched.Results.IO.V1.Impl.MemoryScheduleResultsWriter
            writer_MineSched_Results_Tables_Implementation_MemoryScheduleResults =
                new MineSched.Results.IO.V1.Impl.MemoryScheduleResultsWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock>
            index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes.MiningBlockWriter
            writer_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock =
                new MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes.MiningBlockWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.MiningActivityTypes.
            MiningBlockFraction>
            index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction =
                new TwoWayDictionary<uint,
                    MineSched.Results.Types.ActivityTypes.MiningActivityTypes.MiningBlockFraction
                >();

        private
            MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes.MiningBlockFractionWriter
            writer_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction =
                new
                    MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes.
                    MiningBlockFractionWriter();

        /// <summary>
        /// MiningLocation is indexed, but its writer is one of those the constructor leaves without
        /// a stream.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.MiningLocation>
            index_MineSched_Results_Types_LocationTypes_MiningLocation =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.MiningLocation>();

        /// <summary>
        /// The constructor's bindings go from the MiningBlockFraction writer straight to
        /// MiningLocationBlockFactor, passing over this writer.
        /// </summary>
        private
            MineSched.Results.IO.V1.Types.LocationTypes.MiningLocationWriter
            writer_MineSched_Results_Types_LocationTypes_MiningLocation =
                new MineSched.Results.IO.V1.Types.LocationTypes.MiningLocationWriter();

        /// <summary>
        /// A mining location's block factors and its numeric and text user parameter values form
        /// three more indexes, independent of MiningLocation's own.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.MiningLocationBlockFactor>
            index_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor =
                new
                    TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.MiningLocationBlockFactor>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.MiningLocationBlockFactorWriter
            writer_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor =
                new
                    MineSched.Results.IO.V1.Types.LocationTypes.
                    MiningLocationBlockFactorWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.MiningLocationNumericUserParameterValue>
            index_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue =
                new
                    TwoWayDictionary
                        <uint,
                            MineSched.Results.Types.LocationTypes.MiningLocationNumericUserParameterValue>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.MiningLocationNumericUserParameterValueWriter
            writer_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue =
                new
                    MineSched.Results.IO.V1.Types.LocationTypes.
                    MiningLocationNumericUserParameterValueWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.MiningLocationTextUserParameterValue>
            index_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue =
                new
                    TwoWayDictionary
                        <uint,
                            MineSched.Results.Types.LocationTypes.MiningLocationTextUserParameterValue
                        >();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.MiningLocationTextUserParameterValueWriter
            writer_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue =
                new
                    MineSched.Results.IO.V1.Types.LocationTypes.
                    MiningLocationTextUserParameterValueWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.MiningMethod>
            index_MineSched_Results_Types_MiningMethodTypes_MiningMethod =
                new TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.MiningMethod>();

        /// <summary>
        /// MiningMethod and MiningMethodWithElevation each keep their own separate uint list.
        /// </summary>
        private List<uint>
            specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod = new List<uint>();

        /// <summary>
        /// Unlike the Location, Block and Resource writers, this MiningMethod writer is bound in
        /// the constructor.
        /// </summary>
        private
            MineSched.Results.IO.V1.Types.MiningMethodTypes.MiningMethodWriter
            writer_MineSched_Results_Types_MiningMethodTypes_MiningMethod =
                new MineSched.Results.IO.V1.Types.MiningMethodTypes.MiningMethodWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation>
            index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation =
                new
                    TwoWayDictionary
                        <uint, MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation>();

        private List<uint>
            specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation =
                new List<uint>();

        private
            MineSched.Results.IO.V1.Types.MiningMethodTypes.MiningMethodWithElevationWriter
            writer_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation =
                new
                    MineSched.Results.IO.V1.Types.MiningMethodTypes.
                    MiningMethodWithElevationWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.MiningResource>
            index_MineSched_Results_Types_ResourceTypes_MiningResource =
                new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.MiningResource>();

        private
            MineSched.Results.IO.V1.Types.ResourceTypes.MiningResourceWriter
            writer_MineSched_Results_Types_ResourceTypes_MiningResource =
                new MineSched.Results.IO.V1.Types.ResourceTypes.MiningResourceWriter();

        /// <summary>
        /// MiningResourceCapacity has no specificTypeIndex list, although ResourceCapacity does.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.MiningResourceCapacity>
            index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity =
                new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.MiningResourceCapacity>();

        private
            MineSched.Results.IO.V1.Types.ResourceTypes.MiningResourceCapacityWriter
            writer_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity =
                new MineSched.Results.IO.V1.Types.ResourceTypes.MiningResourceCapacityWriter();

        /// <summary>
        /// A maximum rate exists for mining resources here and for processes under LocationTypes.
        /// The two are indexed apart.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate>
            index_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate =
                new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate>();

        private
            MineSched.Results.IO.V1.Types.ResourceTypes.MiningResourceMaximumRateWriter
            writer_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate =
                new MineSched.Results.IO.V1.Types.ResourceTypes.MiningResourceMaximumRateWriter();

        /// <summary>
        /// Working time also exists as ResourceWorkingTime, and the two types are indexed apart.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime>
            index_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime =
                new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime>();

        private
            MineSched.Results.IO.V1.Types.ResourceTypes.MiningResourceWorkingTimeWriter
            writer_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime =
                new MineSched.Results.IO.V1.Types.ResourceTypes.MiningResourceWorkingTimeWriter();

        /// <summary>
        /// NumericUserParameter and TextUserParameter in MaterialTypes are indexed apart from the
        /// mining location user parameter values in LocationTypes.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.NumericUserParameter>
            index_MineSched_Results_Types_MaterialTypes_NumericUserParameter =
                new TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.NumericUserParameter>();

        private
            MineSched.Results.IO.V1.Types.MaterialTypes.NumericUserParameterWriter
            writer_MineSched_Results_Types_MaterialTypes_NumericUserParameter =
                new MineSched.Results.IO.V1.Types.MaterialTypes.NumericUserParameterWriter();

        /// <summary>
        /// Period is keyed by the type that sits directly in MineSched.Results.Types, and its index
        /// is separate from PeriodTable's.
        /// </summary>
        private TwoWayDictionary<uint, MineSched.Results.Types.Period>
            index_MineSched_Results_Types_Period =
                new TwoWayDictionary<uint, MineSched.Results.Types.Period>();

        private MineSched.Results.IO.V1.Types.PeriodWriter writer_MineSched_Results_Types_Period =
            new MineSched.Results.IO.V1.Types.PeriodWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.PeriodTable>
            index_MineSched_Results_Tables_Implementation_PeriodTable =
                new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.PeriodTable>();

        private
            MineSched.Results.IO.V1.Impl.PeriodTableWriter
            writer_MineSched_Results_Tables_Implementation_PeriodTable =
                new MineSched.Results.IO.V1.Impl.PeriodTableWriter();

        /// <summary>
        /// Point, Polygon, Polyhedron and SolidShape are the spatial types, and each numbers its
        /// instances in its own index.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.SpatialTypes.Point>
            index_MineSched_Results_Types_SpatialTypes_Point =
                new TwoWayDictionary<uint, MineSched.Results.Types.SpatialTypes.Point>();

        private
            MineSched.Results.IO.V1.Types.SpatialTypes.PointWriter
            writer_MineSched_Results_Types_SpatialTypes_Point =
                new MineSched.Results.IO.V1.Types.SpatialTypes.PointWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.SpatialTypes.Polygon>
            index_MineSched_Results_Types_SpatialTypes_Polygon =
                new TwoWayDictionary<uint, MineSched.Results.Types.SpatialTypes.Polygon>();

        private
            MineSched.Results.IO.V1.Types.SpatialTypes.PolygonWriter
            writer_MineSched_Results_Types_SpatialTypes_Polygon =
                new MineSched.Results.IO.V1.Types.SpatialTypes.PolygonWriter();

        /// <summary>
        /// PolygonMiningMethod, in MiningMethodTypes, and PolygonSubset, in
        /// LocationTypes.SubsetTypes, share only a prefix. Their indexes and writers are unrelated.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod>
            index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod =
                new
                    TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod>();

        private
            MineSched.Results.IO.V1.Types.MiningMethodTypes.PolygonMiningMethodWriter
            writer_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod =
                new
                    MineSched.Results.IO.V1.Types.MiningMethodTypes.
                    PolygonMiningMethodWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset>
            index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.PolygonSubsetWriter
            writer_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset =
                new MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.PolygonSubsetWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.SpatialTypes.Polyhedron>
            index_MineSched_Results_Types_SpatialTypes_Polyhedron =
                new TwoWayDictionary<uint, MineSched.Results.Types.SpatialTypes.Polyhedron>();

        private
            MineSched.Results.IO.V1.Types.SpatialTypes.PolyhedronWriter
            writer_MineSched_Results_Types_SpatialTypes_Polyhedron =
                new MineSched.Results.IO.V1.Types.SpatialTypes.PolyhedronWriter();

        /// <summary>
        /// PrecedenceTable is indexed apart from the ActivityPrecedence records of PrecedenceTypes.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.PrecedenceTable>
            index_MineSched_Results_Tables_Implementation_PrecedenceTable =
                new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.PrecedenceTable>();

        private
            MineSched.Results.IO.V1.Impl.PrecedenceTableWriter
            writer_MineSched_Results_Tables_Implementation_PrecedenceTable =
                new MineSched.Results.IO.V1.Impl.PrecedenceTableWriter();

        /// <summary>
        /// Process, ProcessFactor and ProcessMaximumRate are three LocationTypes records, each with
        /// its own index and bound writer.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.Process>
            index_MineSched_Results_Types_LocationTypes_Process =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.Process>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.ProcessWriter
            writer_MineSched_Results_Types_LocationTypes_Process =
                new MineSched.Results.IO.V1.Types.LocationTypes.ProcessWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.ProcessFactor>
            index_MineSched_Results_Types_LocationTypes_ProcessFactor =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.ProcessFactor>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.ProcessFactorWriter
            writer_MineSched_Results_Types_LocationTypes_ProcessFactor =
                new MineSched.Results.IO.V1.Types.LocationTypes.ProcessFactorWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.ProcessMaximumRate>
            index_MineSched_Results_Types_LocationTypes_ProcessMaximumRate =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.ProcessMaximumRate>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.ProcessMaximumRateWriter
            writer_MineSched_Results_Types_LocationTypes_ProcessMaximumRate =
                new MineSched.Results.IO.V1.Types.LocationTypes.ProcessMaximumRateWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.ProductionLocation>
            index_MineSched_Results_Types_LocationTypes_ProductionLocation =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.ProductionLocation>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.ProductionLocationWriter
            writer_MineSched_Results_Types_LocationTypes_ProductionLocation =
                new MineSched.Results.IO.V1.Types.LocationTypes.ProductionLocationWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.Quality>
            index_MineSched_Results_Types_MaterialTypes_Quality =
                new TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.Quality>();

        /// <summary>
        /// Quality keeps a separate uint list alongside its index.
        /// </summary>
        private List<uint>
            specificTypeIndex_MineSched_Results_Types_MaterialTypes_Quality = new List<uint>();

        private MineSched.Results.IO.V1.Types.MaterialTypes.QualityWriter
            writer_MineSched_Results_Types_MaterialTypes_Quality =
                new MineSched.Results.IO.V1.Types.MaterialTypes.QualityWriter();

        /// <summary>
        /// QualityTarget, RatioTarget and UserCalculationTarget are indexed apart from Target, and
        /// the constructor binds their writers but not Target's.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.TargetTypes.QualityTarget>
            index_MineSched_Results_Types_TargetTypes_QualityTarget =
                new TwoWayDictionary<uint, MineSched.Results.Types.TargetTypes.QualityTarget>();

        private
            MineSched.Results.IO.V1.Types.TargetTypes.QualityTargetWriter
            writer_MineSched_Results_Types_TargetTypes_QualityTarget =
                new MineSched.Results.IO.V1.Types.TargetTypes.QualityTargetWriter();

        private TwoWayDictionary<uint, MineSched.Results.Helpers.Material.Quantity>
            index_MineSched_Results_Helpers_Material_Quantity =
                new TwoWayDictionary<uint, MineSched.Results.Helpers.Material.Quantity>();

        private
            MineSched.Results.IO.V1.Materials.QuantityWriter
            writer_MineSched_Results_Helpers_Material_Quantity =
                new MineSched.Results.IO.V1.Materials.QuantityWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.TargetTypes.RatioTarget>
            index_MineSched_Results_Types_TargetTypes_RatioTarget =
                new TwoWayDictionary<uint, MineSched.Results.Types.TargetTypes.RatioTarget>();

        private
            MineSched.Results.IO.V1.Types.TargetTypes.RatioTargetWriter
            writer_MineSched_Results_Types_TargetTypes_RatioTarget =
                new MineSched.Results.IO.V1.Types.TargetTypes.RatioTargetWriter();

        /// <summary>
        /// Resource has its own index, apart from MiningResource and AncillaryActivityResource.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.Resource>
            index_MineSched_Results_Types_ResourceTypes_Resource =
                new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.Resource>();

        /// <summary>
        /// The constructor binds ResourceCapacity, ResourceTable and ResourceWorkingTime, but not
        /// this Resource writer.
        /// </summary>
        private
            MineSched.Results.IO.V1.Types.ResourceTypes.ResourceWriter
            writer_MineSched_Results_Types_ResourceTypes_Resource =
                new MineSched.Results.IO.V1.Types.ResourceTypes.ResourceWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.ResourceCapacity>
            index_MineSched_Results_Types_ResourceTypes_ResourceCapacity =
                new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.ResourceCapacity>();

        /// <summary>
        /// ResourceCapacity keeps a separate uint list alongside its index.
        /// </summary>
        private List<uint>
            specificTypeIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity =
                new List<uint>();

        private MineSched.Results.IO.V1.Types.ResourceTypes.ResourceCapacityWriter
            writer_MineSched_Results_Types_ResourceTypes_ResourceCapacity =
                new MineSched.Results.IO.V1.Types.ResourceTypes.ResourceCapacityWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.ResourceTable>
            index_MineSched_Results_Tables_Implementation_ResourceTable =
                new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.ResourceTable>();

        private
            MineSched.Results.IO.V1.Impl.ResourceTableWriter
            writer_MineSched_Results_Tables_Implementation_ResourceTable =
                new MineSched.Results.IO.V1.Impl.ResourceTableWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.ResourceWorkingTime>
            index_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime =
                new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.ResourceWorkingTime>();

        private
            MineSched.Results.IO.V1.Types.ResourceTypes.ResourceWorkingTimeWriter
            writer_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime =
                new MineSched.Results.IO.V1.Types.ResourceTypes.ResourceWorkingTimeWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod>
            index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod =
                new
                    TwoWayDictionary
                        <uint, MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod>();

        private
            MineSched.Results.IO.V1.Types.MiningMethodTypes.SlopingFacesMiningMethodWriter
            writer_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod =
                new
                    MineSched.Results.IO.V1.Types.MiningMethodTypes.
                    SlopingFacesMiningMethodWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.SpatialTypes.SolidShape>
            index_MineSched_Results_Types_SpatialTypes_SolidShape =
                new TwoWayDictionary<uint, MineSched.Results.Types.SpatialTypes.SolidShape>();

        private
            MineSched.Results.IO.V1.Types.SpatialTypes.SolidShapeWriter
            writer_MineSched_Results_Types_SpatialTypes_SolidShape =
                new MineSched.Results.IO.V1.Types.SpatialTypes.SolidShapeWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.SolidsMiningMethod>
            index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod =
                new TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.SolidsMiningMethod>();

        /// <summary>
        /// SolidsMiningMethod keeps a separate uint list alongside its index.
        /// </summary>
        private List<uint>
            specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod =
                new List<uint>();

        private
            MineSched.Results.IO.V1.Types.MiningMethodTypes.SolidsMiningMethodWriter
            writer_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod =
                new MineSched.Results.IO.V1.Types.MiningMethodTypes.SolidsMiningMethodWriter();

        /// <summary>
        /// SolidSubset, in LocationTypes.SubsetTypes, and SolidsMiningMethod, in MiningMethodTypes,
        /// differ in namespace as well as in name.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.SolidSubset>
            index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.SolidSubset>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.SolidSubsetWriter
            writer_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset =
                new MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.SolidSubsetWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SpatialLocation>
            index_MineSched_Results_Types_LocationTypes_SpatialLocation =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SpatialLocation>();

        /// <summary>
        /// This writer is not bound by the constructor, whereas SpatialLocationDescription's writer
        /// is.
        /// </summary>
        private
            MineSched.Results.IO.V1.Types.LocationTypes.SpatialLocationWriter
            writer_MineSched_Results_Types_LocationTypes_SpatialLocation =
                new MineSched.Results.IO.V1.Types.LocationTypes.SpatialLocationWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SpatialLocationDescription>
            index_MineSched_Results_Types_LocationTypes_SpatialLocationDescription =
                new
                    TwoWayDictionary
                        <uint, MineSched.Results.Types.LocationTypes.SpatialLocationDescription>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.SpatialLocationDescriptionWriter
            writer_MineSched_Results_Types_LocationTypes_SpatialLocationDescription =
                new
                    MineSched.Results.IO.V1.Types.LocationTypes.
                    SpatialLocationDescriptionWriter();

        /// <summary>
        /// StandardMeasure has no specificTypeIndex list, unlike Measure and MaterialMeasure.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.StandardMeasure>
            index_MineSched_Results_Types_MaterialTypes_StandardMeasure =
                new TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.StandardMeasure>();

        private
            MineSched.Results.IO.V1.Types.MaterialTypes.StandardMeasureWriter
            writer_MineSched_Results_Types_MaterialTypes_StandardMeasure
                = new MineSched.Results.IO.V1.Types.MaterialTypes.StandardMeasureWriter();

        /// <summary>
        /// The type name StartingSockpileBalance is spelled exactly as in the Types namespace. The
        /// field names copy that spelling and must stay in step with it.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.MaterialMovementTypes.StartingSockpileBalance>
            index_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance =
                new
                    TwoWayDictionary
                        <uint,
                            MineSched.Results.Types.MaterialMovementTypes.StartingSockpileBalance>();

        /// <summary>
        /// The writer class name carries the same StartingSockpileBalance spelling as the record
        /// type and the field.
        /// </summary>
        private
            MineSched.Results.IO.V1.Types.MaterialMovementTypes.StartingSockpileBalanceWriter
            writer_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance =
                new
                    MineSched.Results.IO.V1.Types.MaterialMovementTypes.StartingSockpileBalanceWriter
                        ();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.Stockpile>
            index_MineSched_Results_Types_LocationTypes_Stockpile =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.Stockpile>();

        private
            MineSched.Results.IO.V1.Types.LocationTypes.StockpileWriter
            writer_MineSched_Results_Types_LocationTypes_Stockpile =
                new MineSched.Results.IO.V1.Types.LocationTypes.StockpileWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.StopeMiningMethod>
            index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod =
                new
                    TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.StopeMiningMethod>();

        private
            MineSched.Results.IO.V1.Types.MiningMethodTypes.StopeMiningMethodWriter
            writer_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod =
                new MineSched.Results.IO.V1.Types.MiningMethodTypes.StopeMiningMethodWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.TargetTypes.Target>
            index_MineSched_Results_Types_TargetTypes_Target =
                new TwoWayDictionary<uint, MineSched.Results.Types.TargetTypes.Target>();

        /// <summary>
        /// This writer is left without a stream; the constructor goes from StopeMiningMethod
        /// straight to TargetTable.
        /// </summary>
        private
            MineSched.Results.IO.V1.Types.TargetTypes.TargetWriter
            writer_MineSched_Results_Types_TargetTypes_Target =
                new MineSched.Results.IO.V1.Types.TargetTypes.TargetWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.TargetTable>
            index_MineSched_Results_Tables_Implementation_TargetTable =
                new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.TargetTable>();

        private
            MineSched.Results.IO.V1.Impl.TargetTableWriter
            writer_MineSched_Results_Tables_Implementation_TargetTable =
                new MineSched.Results.IO.V1.Impl.TargetTableWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.TextUserParameter>
            index_MineSched_Results_Types_MaterialTypes_TextUserParameter =
                new TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.TextUserParameter>();

        private
            MineSched.Results.IO.V1.Types.MaterialTypes.TextUserParameterWriter
            writer_MineSched_Results_Types_MaterialTypes_TextUserParameter =
                new MineSched.Results.IO.V1.Types.MaterialTypes.TextUserParameterWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.UserCalculation>
            index_MineSched_Results_Types_MaterialTypes_UserCalculation =
                new TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.UserCalculation>();

        private
            MineSched.Results.IO.V1.Types.MaterialTypes.UserCalculationWriter
            writer_MineSched_Results_Types_MaterialTypes_UserCalculation =
                new MineSched.Results.IO.V1.Types.MaterialTypes.UserCalculationWriter();

        private
            TwoWayDictionary<uint, MineSched.Results.Types.TargetTypes.UserCalculationTarget>
            index_MineSched_Results_Types_TargetTypes_UserCalculationTarget =
                new TwoWayDictionary<uint, MineSched.Results.Types.TargetTypes.UserCalculationTarget>();

        private
            MineSched.Results.IO.V1.Types.TargetTypes.UserCalculationTargetWriter
            writer_MineSched_Results_Types_TargetTypes_UserCalculationTarget =
                new MineSched.Results.IO.V1.Types.TargetTypes.UserCalculationTargetWriter();

        /// <summary>
        /// WholeMiningMethod comes last in the simple-name order that both the field declarations
        /// and the constructor bindings keep.
        /// </summary>
        private
            TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod>
            index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod =
                new TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod>();

        private
            MineSched.Results.IO.V1.Types.MiningMethodTypes.WholeMiningMethodWriter
            writer_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod =
                new
                    MineSched.Results.IO.V1.Types.MiningMethodTypes.
                    WholeMiningMethodWriter();

        /// <summary>
        /// Binds writers to their data streams by asking the fetcher for one stream per record
        /// Type. Each assignment passes typeof of the record type, not of the writer. The two must
        /// match, or records would go to another type's stream.
        /// </summary>
        public ValueWriter(IWritingStreamFetcher newStreamFetcher) {
            // The fetcher must be stored first, because every following line reads streamFetcher.
            streamFetcher = newStreamFetcher;
            // Each call looks up the stream by the record's Type object. Changing a record type's
            // namespace or name changes the argument given to the fetcher.
            writer_MineSched_Results_Types_ActivityTypes_ActivityDateRange.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.ActivityDateRange));
            // Each binding overwrites the writer's dataWriter field, replacing whatever value the
            // writer set for itself. A null fetcher makes the first of these calls throw
            // NullReferenceException, and an exception from any call stops construction, so no
            // ValueWriter is returned.
            writer_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.PrecedenceTypes.ActivityPrecedence));
            // Table writers are bound the same way, keyed by the table implementation type.
            writer_MineSched_Results_Tables_Implementation_ActivityTable.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Tables.Implementation.ActivityTable));
            // The constructor touches only writers. Every index and specificTypeIndex list stays
            // empty, exactly as its initialiser created it.
            writer_MineSched_Results_Types_ActivityTypes_ActivityType.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.ActivityType));
            writer_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure));
            // The fetcher receives one request per bound type, in the order of these lines:
            // eighty-five requests in all.
            writer_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ResourceTypes.AncillaryActivityResource));
            writer_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ResourceTypes.AncillaryActivityResourceCapacity));
            writer_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.BenchActivityDateRange));
            // The mining method streams are bound as each type's name comes up, not as a group.
            writer_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod));
            writer_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod));
            writer_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset));
            writer_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset));
            // The Block writer, declared between BenchSubset and BlockFraction, gets no stream;
            // the bindings go straight from BenchSubset to BlockFraction.
            writer_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction));
            writer_MineSched_Results_Types_GeologicalModelTypes_BlockModel.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.GeologicalModelTypes.BlockModel));
            // Binding BlockSubset's writer leaves its index and specificTypeIndex list unchanged.
            writer_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset));
            writer_MineSched_Results_Types_GeologicalModelTypes_CSVModel.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.GeologicalModelTypes.CSVModel));
            writer_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail));
            writer_MineSched_Results_Types_LocationTypes_DevelopmentLocation.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation));
            writer_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock));
            writer_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction));
            writer_MineSched_Results_Types_LocationTypes_FillLocation.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.FillLocation));
            // The bindings move from FillLocation to GeologicalModelTable, leaving the
            // GeologicalModel writer without a stream.
            writer_MineSched_Results_Tables_Implementation_GeologicalModelTable.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Tables.Implementation.GeologicalModelTable));
            writer_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange));
            writer_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity));
            writer_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork));
            writer_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression));
            writer_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod));
            // The helper quantity type gets its own stream, just as the schedule value types do.
            writer_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity));
            // The four factor-interface writers, declared between ImmutableCombinedQuantity and
            // LastBlockMined, get no stream.
            writer_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.LastBlockMined));
            // Location's writer, declared between LastBlockMined and LocationActivityDateRange, is
            // not bound.
            writer_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.LocationActivityDateRange));
            writer_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivity));
            writer_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork
                .dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivityWork));
            writer_MineSched_Results_Tables_Implementation_LocationTable.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Tables.Implementation.LocationTable));
            writer_MineSched_Results_Types_MaterialTypes_MaterialClass.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MaterialTypes.MaterialClass));
            // MaterialMeasure is one of the ten types with a specificTypeIndex list, but only its
            // writer is affected here.
            writer_MineSched_Results_Types_MaterialTypes_MaterialMeasure.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure));
            writer_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MaterialMovementTypes.MaterialMovement));
            writer_MineSched_Results_Tables_Implementation_MaterialMovementTable.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Tables.Implementation.MaterialMovementTable));
            writer_MineSched_Results_Tables_Implementation_MaterialTable.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Tables.Implementation.MaterialTable));
            // Measure gets its own stream, even though MaterialMeasure, StandardMeasure and
            // AncillaryActivityMeasure are bound to streams of their own.
            writer_MineSched_Results_Types_MaterialTypes_Measure.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MaterialTypes.Measure));
            writer_MineSched_Results_Tables_Implementation_MemoryScheduleResults.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Tables.Implementation.MemoryScheduleResults));
            writer_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock));
            writer_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.MiningBlockFraction));
            // MiningLocation's writer is passed over, so MiningLocationBlockFactor follows
            // MiningBlockFraction directly.
            writer_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor.dataWriter
                = streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.MiningLocationBlockFactor));
            writer_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.MiningLocationNumericUserParameterValue));
            writer_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.MiningLocationTextUserParameterValue));
            writer_MineSched_Results_Types_MiningMethodTypes_MiningMethod.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethod));
            writer_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation));
            // MiningResource and its capacity, maximum rate and working time are bound one after
            // another, each to the stream fetched for its own type.
            writer_MineSched_Results_Types_ResourceTypes_MiningResource.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ResourceTypes.MiningResource));
            writer_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ResourceTypes.MiningResourceCapacity));
            writer_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate.dataWriter
                = streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate));
            writer_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime.dataWriter
                = streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime));
            writer_MineSched_Results_Types_MaterialTypes_NumericUserParameter.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter));
            // Period sits directly in MineSched.Results.Types, not in a sub-namespace, so its
            // typeof has a shorter path.
            writer_MineSched_Results_Types_Period.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.Period));
            writer_MineSched_Results_Tables_Implementation_PeriodTable.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Tables.Implementation.PeriodTable));
            writer_MineSched_Results_Types_SpatialTypes_Point.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.SpatialTypes.Point));
            writer_MineSched_Results_Types_SpatialTypes_Polygon.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.SpatialTypes.Polygon));
            writer_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod));
            writer_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset));
            writer_MineSched_Results_Types_SpatialTypes_Polyhedron.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.SpatialTypes.Polyhedron));
            writer_MineSched_Results_Tables_Implementation_PrecedenceTable.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Tables.Implementation.PrecedenceTable));
            writer_MineSched_Results_Types_LocationTypes_Process.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.Process));
            writer_MineSched_Results_Types_LocationTypes_ProcessFactor.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.ProcessFactor));
            writer_MineSched_Results_Types_LocationTypes_ProcessMaximumRate.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.ProcessMaximumRate));
            // ProductionLocation's writer is bound, unlike Location's and MiningLocation's.
            writer_MineSched_Results_Types_LocationTypes_ProductionLocation.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.ProductionLocation));
            writer_MineSched_Results_Types_MaterialTypes_Quality.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MaterialTypes.Quality));
            writer_MineSched_Results_Types_TargetTypes_QualityTarget.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.TargetTypes.QualityTarget));
            // Quantity lives under Helpers.Material and is bound here like the value types.
            writer_MineSched_Results_Helpers_Material_Quantity.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Helpers.Material.Quantity));
            writer_MineSched_Results_Types_TargetTypes_RatioTarget.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.TargetTypes.RatioTarget));
            // Resource's writer is not bound, so ResourceCapacity follows RatioTarget directly.
            writer_MineSched_Results_Types_ResourceTypes_ResourceCapacity.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ResourceTypes.ResourceCapacity));
            writer_MineSched_Results_Tables_Implementation_ResourceTable.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Tables.Implementation.ResourceTable));
            writer_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.ResourceTypes.ResourceWorkingTime));
            writer_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod));
            writer_MineSched_Results_Types_SpatialTypes_SolidShape.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.SpatialTypes.SolidShape));
            writer_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MiningMethodTypes.SolidsMiningMethod));
            writer_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.SolidSubset));
            // SpatialLocation's writer is passed over, while SpatialLocationDescription's writer
            // is bound.
            writer_MineSched_Results_Types_LocationTypes_SpatialLocationDescription.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.SpatialLocationDescription));
            writer_MineSched_Results_Types_MaterialTypes_StandardMeasure.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MaterialTypes.StandardMeasure));
            // The typeof here uses the same StartingSockpileBalance spelling as the field it
            // binds.
            writer_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance.
                dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MaterialMovementTypes.StartingSockpileBalance));
            writer_MineSched_Results_Types_LocationTypes_Stockpile.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.LocationTypes.Stockpile));
            writer_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MiningMethodTypes.StopeMiningMethod));
            // Target's writer is passed over, while TargetTable's writer is bound.
            writer_MineSched_Results_Tables_Implementation_TargetTable.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Tables.Implementation.TargetTable));
            writer_MineSched_Results_Types_MaterialTypes_TextUserParameter.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MaterialTypes.TextUserParameter));
            writer_MineSched_Results_Types_MaterialTypes_UserCalculation.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MaterialTypes.UserCalculation));
            writer_MineSched_Results_Types_TargetTypes_UserCalculationTarget.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.TargetTypes.UserCalculationTarget));
            // This is the last binding. When the constructor returns, every writer except the
            // eleven passed over holds a stream from the fetcher.
            writer_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.dataWriter =
                streamFetcher.GetTypeDataStream(
                    typeof(MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod));
        }
    }
}
