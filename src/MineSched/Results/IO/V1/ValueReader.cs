/*
 * Turns UInt32 references found in binary result streams into object instances. It keeps one
 * TwoWayDictionary<UInt32, T> per stored type, usually with a bool flag and, for some types, a
 * List<UInt32>. The reference reader reads a four-byte key from a BinaryReader, runs the type's
 * EnsureIndex step, and returns the object stored under that key. FinalizeReadData walks the
 * stored types and runs EnsureIndex then EnsureData for each one. The constructor takes the stream
 * fetcher and the progress sink and keeps them for the instance's lifetime; nothing shown replaces
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MineSched.Exceptions;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.DevelopmentTypes;
using MineSched.Results.Types;
using MineSched.Results.Types.GeologicalModelTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.SpatialTypes;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.PrecedenceTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.Results.Types.TargetTypes;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables.Implementation;

namespace MineSched.Results.IO.V1
{
    partial class ValueReader
    {      
        #region Constructors and base things

        /// <summary>
        /// Source of the streams this reader works from. It is assigned only in the constructor and
        /// never changed in the code shown, so every type shares the same fetcher.
        /// </summary>
        IReadingStreamFetcher streamFetcher;
        /// <summary>
        /// Progress sink supplied by the caller. Like streamFetcher, it is set once in the
        /// constructor and not replaced afterwards.
        /// </summary>
        IReadingProgress readingProgress;

        /// <summary>
        /// Maps the UInt32 key written in a stream to the ActivityDateRange object for that key.
        /// The field has no initializer, so it is null until assigned. The reference reader runs
        /// EnsureIndex for this type before it calls Get on this field.
        /// </summary>
        TwoWayDictionary<UInt32, ActivityDateRange> index_MineSched_Results_Types_ActivityTypes_ActivityDateRange;
        /// <summary>
        /// Extra UInt32 list declared for only some types. Besides this one, they are
        /// BlockFraction, BlockSubset, MaterialMeasure, Measure, MiningMethod,
        /// MiningMethodWithElevation, Quality, ResourceCapacity and SolidsMiningMethod. The other
        /// types have no such list.
        /// </summary>
        List<UInt32> specificTypeIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange;
        /// <summary>
        /// Per-type bool, false by default as a C# field. Most types have one next to their
        /// dictionary; the index-only types further down do not.
        /// </summary>
        bool data_MineSched_Results_Types_ActivityTypes_ActivityDateRange;

        /// <summary>
        /// Same dictionary-plus-flag pair as above, here for ActivityPrecedence. It has no extra
        /// UInt32 list.
        /// </summary>
        TwoWayDictionary<UInt32, ActivityPrecedence> index_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence;
        bool data_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence;

        /// <summary>
        /// Dictionary for the ActivityTable implementation, written with its full namespace.
        /// FinalizeReadData handles the table types right after the two Helpers.Material types and
        /// before every Types entry.
        /// </summary>
        TwoWayDictionary<UInt32, MineSched.Results.Tables.Implementation.ActivityTable> index_MineSched_Results_Tables_Implementation_ActivityTable;
        bool data_MineSched_Results_Tables_Implementation_ActivityTable;

        TwoWayDictionary<UInt32, ActivityType> index_MineSched_Results_Types_ActivityTypes_ActivityType;
        bool data_MineSched_Results_Types_ActivityTypes_ActivityType;

        TwoWayDictionary<UInt32, AncillaryActivityMeasure> index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure;
        bool data_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure;

        TwoWayDictionary<UInt32, AncillaryActivityResource> index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource;
        bool data_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource;

        TwoWayDictionary<UInt32, AncillaryActivityResourceCapacity> index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity;
        bool data_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity;

        TwoWayDictionary<UInt32, BenchActivityDateRange> index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange;
        bool data_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange;

        /// <summary>
        /// Fields are ordered by type name ignoring case, so BenchesMiningMethod comes before
        /// BenchPolygonsMiningMethod here. FinalizeReadData uses the reverse order for this pair.
        /// </summary>
        TwoWayDictionary<UInt32, BenchesMiningMethod> index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod;
        bool data_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod;

        TwoWayDictionary<UInt32, BenchPolygonsMiningMethod> index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod;
        bool data_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod;

        TwoWayDictionary<UInt32, BenchPolygonSubset> index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset;
        bool data_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset;

        TwoWayDictionary<UInt32, BenchSubset> index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset;
        bool data_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset;

        /// <summary>
        /// Index only: Block has a dictionary but no data flag. FinalizeReadData makes no
        /// EnsureIndex or EnsureData call for it; the dictionaries of its listed subtypes,
        /// FillBlock and MiningBlock, are handled there.
        /// </summary>
        TwoWayDictionary<UInt32, Block> index_MineSched_Results_Types_LocationTypes_BlockTypes_Block;

        /// <summary>
        /// BlockFraction is one of the types with all three members: dictionary, extra UInt32 list
        /// and data flag. FinalizeReadData runs its two steps before those of FillBlockFraction and
        /// MiningBlockFraction.
        /// </summary>
        TwoWayDictionary<UInt32, BlockFraction> index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction;
        List<UInt32> specificTypeIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction;
        bool data_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction;

        TwoWayDictionary<UInt32, BlockModel> index_MineSched_Results_Types_GeologicalModelTypes_BlockModel;
        bool data_MineSched_Results_Types_GeologicalModelTypes_BlockModel;

        TwoWayDictionary<UInt32, BlockSubset> index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset;
        List<UInt32> specificTypeIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset;
        bool data_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset;

        TwoWayDictionary<UInt32, CSVModel> index_MineSched_Results_Types_GeologicalModelTypes_CSVModel;
        bool data_MineSched_Results_Types_GeologicalModelTypes_CSVModel;

        TwoWayDictionary<UInt32, DevelopmentDetail> index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail;
        bool data_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail;

        TwoWayDictionary<UInt32, DevelopmentLocation> index_MineSched_Results_Types_LocationTypes_DevelopmentLocation;
        bool data_MineSched_Results_Types_LocationTypes_DevelopmentLocation;

        TwoWayDictionary<UInt32, FillBlock> index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock;
        bool data_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock;

        TwoWayDictionary<UInt32, FillBlockFraction> index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction;
        bool data_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction;

        TwoWayDictionary<UInt32, FillLocation> index_MineSched_Results_Types_LocationTypes_FillLocation;
        bool data_MineSched_Results_Types_LocationTypes_FillLocation;

        /// <summary>
        /// Another index-only type. GeologicalModel has no data flag and no call in
        /// FinalizeReadData. BlockModel, CSVModel and GeologicalModelTable are each handled there.
        /// </summary>
        TwoWayDictionary<UInt32, GeologicalModel> index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel;

        TwoWayDictionary<UInt32, MineSched.Results.Tables.Implementation.GeologicalModelTable> index_MineSched_Results_Tables_Implementation_GeologicalModelTable;
        bool data_MineSched_Results_Tables_Implementation_GeologicalModelTable;

        TwoWayDictionary<UInt32, GroupActivityDateRange> index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange;
        bool data_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange;

        TwoWayDictionary<UInt32, GroupAncillaryActivity> index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity;
        bool data_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity;

        TwoWayDictionary<UInt32, GroupAncillaryActivityWork> index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork;
        bool data_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork;

        TwoWayDictionary<UInt32, HaulageRouteExpression> index_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression;
        bool data_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression;

        TwoWayDictionary<UInt32, HeadingMiningMethod> index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod;
        bool data_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod;

        /// <summary>
        /// ImmutableCombinedQuantity is the first type FinalizeReadData processes, followed by
        /// Quantity. Both come from the Helpers.Material namespace.
        /// </summary>
        TwoWayDictionary<UInt32, ImmutableCombinedQuantity> index_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity;
        bool data_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity;

        /// <summary>
        /// The four IReadOnly factor dictionaries, from here down to IReadOnlySwellFactors, are
        /// index-only. They have no data flag and no call in FinalizeReadData.
        /// </summary>
        TwoWayDictionary<UInt32, IReadOnlyMaterialClassAndMeasureSpecificFactors> index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors;

        TwoWayDictionary<UInt32, IReadOnlyMaterialClassSpecificFactors> index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors;

        TwoWayDictionary<UInt32, IReadOnlyProcessFactors> index_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors;

        TwoWayDictionary<UInt32, IReadOnlySwellFactors> index_MineSched_Results_Helpers_Material_IReadOnlySwellFactors;

        TwoWayDictionary<UInt32, LastBlockMined> index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined;
        bool data_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined;

        /// <summary>
        /// Location is index-only as well. The location types that have data flags, such as
        /// DevelopmentLocation, FillLocation, ProductionLocation and Stockpile, are each finalized
        /// separately.
        /// </summary>
        TwoWayDictionary<UInt32, Location> index_MineSched_Results_Types_LocationTypes_Location;

        TwoWayDictionary<UInt32, LocationActivityDateRange> index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange;
        bool data_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange;

        TwoWayDictionary<UInt32, LocationAncillaryActivity> index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity;
        bool data_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity;

        TwoWayDictionary<UInt32, LocationAncillaryActivityWork> index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork;
        bool data_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork;

        TwoWayDictionary<UInt32, MineSched.Results.Tables.Implementation.LocationTable> index_MineSched_Results_Tables_Implementation_LocationTable;
        bool data_MineSched_Results_Tables_Implementation_LocationTable;

        TwoWayDictionary<UInt32, MaterialClass> index_MineSched_Results_Types_MaterialTypes_MaterialClass;
        bool data_MineSched_Results_Types_MaterialTypes_MaterialClass;

        TwoWayDictionary<UInt32, MaterialMeasure> index_MineSched_Results_Types_MaterialTypes_MaterialMeasure;
        List<UInt32> specificTypeIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure;
        bool data_MineSched_Results_Types_MaterialTypes_MaterialMeasure;

        TwoWayDictionary<UInt32, MaterialMovement> index_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement;
        bool data_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement;

        TwoWayDictionary<UInt32, MineSched.Results.Tables.Implementation.MaterialMovementTable> index_MineSched_Results_Tables_Implementation_MaterialMovementTable;
        bool data_MineSched_Results_Tables_Implementation_MaterialMovementTable;

        TwoWayDictionary<UInt32, MineSched.Results.Tables.Implementation.MaterialTable> index_MineSched_Results_Tables_Implementation_MaterialTable;
        bool data_MineSched_Results_Tables_Implementation_MaterialTable;

        TwoWayDictionary<UInt32, Measure> index_MineSched_Results_Types_MaterialTypes_Measure;
        List<UInt32> specificTypeIndex_MineSched_Results_Types_MaterialTypes_Measure;
        bool data_MineSched_Results_Types_MaterialTypes_Measure;

        /// <summary>
        /// MemoryScheduleResults is declared in the Tables.Implementation namespace, so
        /// FinalizeReadData handles it among the table types, between MaterialTable and
        /// PeriodTable.
        /// </summary>
        TwoWayDictionary<UInt32, MemoryScheduleResults> index_MineSched_Results_Tables_Implementation_MemoryScheduleResults;
        bool data_MineSched_Results_Tables_Implementation_MemoryScheduleResults;

        TwoWayDictionary<UInt32, MiningBlock> index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock;
        bool data_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock;

        TwoWayDictionary<UInt32, MiningBlockFraction> index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction;
        bool data_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction;

        /// <summary>
        /// MiningLocation is index-only. MiningLocationBlockFactor and the two user-parameter value
        /// types below it each have their own flag and calls in FinalizeReadData.
        /// </summary>
        TwoWayDictionary<UInt32, MiningLocation> index_MineSched_Results_Types_LocationTypes_MiningLocation;

        TwoWayDictionary<UInt32, MiningLocationBlockFactor> index_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor;
        bool data_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor;

        TwoWayDictionary<UInt32, MiningLocationNumericUserParameterValue> index_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue;
        bool data_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue;

        TwoWayDictionary<UInt32, MiningLocationTextUserParameterValue> index_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue;
        bool data_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue;

        TwoWayDictionary<UInt32, MiningMethod> index_MineSched_Results_Types_MiningMethodTypes_MiningMethod;
        List<UInt32> specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod;
        bool data_MineSched_Results_Types_MiningMethodTypes_MiningMethod;

        TwoWayDictionary<UInt32, MiningMethodWithElevation> index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation;
        List<UInt32> specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation;
        bool data_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation;

        TwoWayDictionary<UInt32, MiningResource> index_MineSched_Results_Types_ResourceTypes_MiningResource;
        bool data_MineSched_Results_Types_ResourceTypes_MiningResource;

        TwoWayDictionary<UInt32, MiningResourceCapacity> index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity;
        bool data_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity;

        TwoWayDictionary<UInt32, MiningResourceMaximumRate> index_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate;
        bool data_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate;

        TwoWayDictionary<UInt32, MiningResourceWorkingTime> index_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime;
        bool data_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime;

        TwoWayDictionary<UInt32, NumericUserParameter> index_MineSched_Results_Types_MaterialTypes_NumericUserParameter;
        bool data_MineSched_Results_Types_MaterialTypes_NumericUserParameter;

        /// <summary>
        /// Period sits directly in the Types namespace. In the ordinal order that FinalizeReadData
        /// follows, it therefore comes after the MiningMethodTypes entries and before
        /// PrecedenceTypes.
        /// </summary>
        TwoWayDictionary<UInt32, Period> index_MineSched_Results_Types_Period;
        bool data_MineSched_Results_Types_Period;

        /// <summary>
        /// PeriodTable is written with its short name, unlike the other table dictionaries. Both
        /// forms resolve through the Tables.Implementation using directive.
        /// </summary>
        TwoWayDictionary<UInt32, PeriodTable> index_MineSched_Results_Tables_Implementation_PeriodTable;
        bool data_MineSched_Results_Tables_Implementation_PeriodTable;

        TwoWayDictionary<UInt32, Point> index_MineSched_Results_Types_SpatialTypes_Point;
        bool data_MineSched_Results_Types_SpatialTypes_Point;

        TwoWayDictionary<UInt32, Polygon> index_MineSched_Results_Types_SpatialTypes_Polygon;
        bool data_MineSched_Results_Types_SpatialTypes_Polygon;

        TwoWayDictionary<UInt32, PolygonMiningMethod> index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod;
        bool data_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod;

        TwoWayDictionary<UInt32, PolygonSubset> index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset;
        bool data_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset;

        TwoWayDictionary<UInt32, Polyhedron> index_MineSched_Results_Types_SpatialTypes_Polyhedron;
        bool data_MineSched_Results_Types_SpatialTypes_Polyhedron;

        TwoWayDictionary<UInt32, MineSched.Results.Tables.Implementation.PrecedenceTable> index_MineSched_Results_Tables_Implementation_PrecedenceTable;
        bool data_MineSched_Results_Tables_Implementation_PrecedenceTable;

        TwoWayDictionary<UInt32, Process> index_MineSched_Results_Types_LocationTypes_Process;
        bool data_MineSched_Results_Types_LocationTypes_Process;

        TwoWayDictionary<UInt32, ProcessFactor> index_MineSched_Results_Types_LocationTypes_ProcessFactor;
        bool data_MineSched_Results_Types_LocationTypes_ProcessFactor;

        TwoWayDictionary<UInt32, ProcessMaximumRate> index_MineSched_Results_Types_LocationTypes_ProcessMaximumRate;
        bool data_MineSched_Results_Types_LocationTypes_ProcessMaximumRate;

        TwoWayDictionary<UInt32, ProductionLocation> index_MineSched_Results_Types_LocationTypes_ProductionLocation;
        bool data_MineSched_Results_Types_LocationTypes_ProductionLocation;

        TwoWayDictionary<UInt32, Quality> index_MineSched_Results_Types_MaterialTypes_Quality;
        List<UInt32> specificTypeIndex_MineSched_Results_Types_MaterialTypes_Quality;
        bool data_MineSched_Results_Types_MaterialTypes_Quality;

        TwoWayDictionary<UInt32, QualityTarget> index_MineSched_Results_Types_TargetTypes_QualityTarget;
        bool data_MineSched_Results_Types_TargetTypes_QualityTarget;

        /// <summary>
        /// Quantity comes from Helpers.Material, like ImmutableCombinedQuantity. FinalizeReadData
        /// processes it second, ahead of all the table and Types entries.
        /// </summary>
        TwoWayDictionary<UInt32, Quantity> index_MineSched_Results_Helpers_Material_Quantity;
        bool data_MineSched_Results_Helpers_Material_Quantity;

        TwoWayDictionary<UInt32, RatioTarget> index_MineSched_Results_Types_TargetTypes_RatioTarget;
        bool data_MineSched_Results_Types_TargetTypes_RatioTarget;

        /// <summary>
        /// Resource is index-only. Its listed relatives, such as MiningResource and
        /// AncillaryActivityResource, have flags and are finalized separately.
        /// </summary>
        TwoWayDictionary<UInt32, Resource> index_MineSched_Results_Types_ResourceTypes_Resource;

        TwoWayDictionary<UInt32, ResourceCapacity> index_MineSched_Results_Types_ResourceTypes_ResourceCapacity;
        /// <summary>
        /// ResourceCapacity has an extra UInt32 list, while MiningResourceCapacity and
        /// AncillaryActivityResourceCapacity, declared elsewhere in this class, have only a
        /// dictionary and a flag.
        /// </summary>
        List<UInt32> specificTypeIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity;
        bool data_MineSched_Results_Types_ResourceTypes_ResourceCapacity;

        TwoWayDictionary<UInt32, MineSched.Results.Tables.Implementation.ResourceTable> index_MineSched_Results_Tables_Implementation_ResourceTable;
        bool data_MineSched_Results_Tables_Implementation_ResourceTable;

        TwoWayDictionary<UInt32, ResourceWorkingTime> index_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime;
        bool data_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime;

        TwoWayDictionary<UInt32, SlopingFacesMiningMethod> index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod;
        bool data_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod;

        TwoWayDictionary<UInt32, SolidShape> index_MineSched_Results_Types_SpatialTypes_SolidShape;
        bool data_MineSched_Results_Types_SpatialTypes_SolidShape;

        TwoWayDictionary<UInt32, SolidsMiningMethod> index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod;
        List<UInt32> specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod;
        bool data_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod;

        TwoWayDictionary<UInt32, SolidSubset> index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset;
        bool data_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset;

        /// <summary>
        /// SpatialLocation is index-only. SpatialLocationDescription, just below, has a flag and is
        /// finalized.
        /// </summary>
        TwoWayDictionary<UInt32, SpatialLocation> index_MineSched_Results_Types_LocationTypes_SpatialLocation;

        TwoWayDictionary<UInt32, SpatialLocationDescription> index_MineSched_Results_Types_LocationTypes_SpatialLocationDescription;
        bool data_MineSched_Results_Types_LocationTypes_SpatialLocationDescription;

        TwoWayDictionary<UInt32, StandardMeasure> index_MineSched_Results_Types_MaterialTypes_StandardMeasure;
        bool data_MineSched_Results_Types_MaterialTypes_StandardMeasure;

        /// <summary>
        /// The type name StartingSockpileBalance is spelled this way in the field, the type and the
        /// FinalizeReadData calls, and each use has to match it exactly.
        /// </summary>
        TwoWayDictionary<UInt32, StartingSockpileBalance> index_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance;
        bool data_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance;

        TwoWayDictionary<UInt32, Stockpile> index_MineSched_Results_Types_LocationTypes_Stockpile;
        bool data_MineSched_Results_Types_LocationTypes_Stockpile;

        TwoWayDictionary<UInt32, StopeMiningMethod> index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod;
        bool data_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod;

        /// <summary>
        /// Target is index-only. Its listed forms, QualityTarget, RatioTarget and
        /// UserCalculationTarget, are the last three types FinalizeReadData processes.
        /// </summary>
        TwoWayDictionary<UInt32, Target> index_MineSched_Results_Types_TargetTypes_Target;

        TwoWayDictionary<UInt32, MineSched.Results.Tables.Implementation.TargetTable> index_MineSched_Results_Tables_Implementation_TargetTable;
        bool data_MineSched_Results_Tables_Implementation_TargetTable;

        TwoWayDictionary<UInt32, TextUserParameter> index_MineSched_Results_Types_MaterialTypes_TextUserParameter;
        bool data_MineSched_Results_Types_MaterialTypes_TextUserParameter;

        TwoWayDictionary<UInt32, UserCalculation> index_MineSched_Results_Types_MaterialTypes_UserCalculation;
        bool data_MineSched_Results_Types_MaterialTypes_UserCalculation;

        TwoWayDictionary<UInt32, UserCalculationTarget> index_MineSched_Results_Types_TargetTypes_UserCalculationTarget;
        bool data_MineSched_Results_Types_TargetTypes_UserCalculationTarget;

        TwoWayDictionary<UInt32, WholeMiningMethod> index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod;
        bool data_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod;

        /// <summary>
        /// Stores the two collaborators without checking them, so a null argument is kept as given.
        /// Every per-type dictionary, list and flag starts at its C# default (null or false) after
        /// construction.
        /// </summary>
        public ValueReader(IReadingStreamFetcher newStreamFetcher, IReadingProgress newReadingProgress)
        {
            streamFetcher = newStreamFetcher;
            readingProgress = newReadingProgress;
        }

        #endregion Constructors and base things

        #region Finalizing

        /// <summary>
        /// Reading a reference only creates the empty object; this fills every object of every
        /// stored type from its data stream. Called once, after the main stream has been read.
        /// </summary>
        public void FinalizeReadData()
        {
            // Each type gets exactly two calls, EnsureIndex first and then EnsureData. No
            // EnsureData call comes before the EnsureIndex of the same type. The pairs follow
            // ordinal order of the full type name: the Helpers types, then the Tables types, then
            // the Types namespaces alphabetically.
            EnsureIndex_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity();
            EnsureData_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity();
            EnsureIndex_MineSched_Results_Helpers_Material_Quantity();
            EnsureData_MineSched_Results_Helpers_Material_Quantity();
            // Tables block, from ActivityTable to TargetTable. It includes MemoryScheduleResults,
            // which lives in the same namespace even though its name does not end in Table.
            EnsureIndex_MineSched_Results_Tables_Implementation_ActivityTable();
            EnsureData_MineSched_Results_Tables_Implementation_ActivityTable();
            EnsureIndex_MineSched_Results_Tables_Implementation_GeologicalModelTable();
            EnsureData_MineSched_Results_Tables_Implementation_GeologicalModelTable();
            EnsureIndex_MineSched_Results_Tables_Implementation_LocationTable();
            EnsureData_MineSched_Results_Tables_Implementation_LocationTable();
            EnsureIndex_MineSched_Results_Tables_Implementation_MaterialMovementTable();
            EnsureData_MineSched_Results_Tables_Implementation_MaterialMovementTable();
            EnsureIndex_MineSched_Results_Tables_Implementation_MaterialTable();
            EnsureData_MineSched_Results_Tables_Implementation_MaterialTable();
            EnsureIndex_MineSched_Results_Tables_Implementation_MemoryScheduleResults();
            EnsureData_MineSched_Results_Tables_Implementation_MemoryScheduleResults();
            EnsureIndex_MineSched_Results_Tables_Implementation_PeriodTable();
            EnsureData_MineSched_Results_Tables_Implementation_PeriodTable();
            EnsureIndex_MineSched_Results_Tables_Implementation_PrecedenceTable();
            EnsureData_MineSched_Results_Tables_Implementation_PrecedenceTable();
            EnsureIndex_MineSched_Results_Tables_Implementation_ResourceTable();
            EnsureData_MineSched_Results_Tables_Implementation_ResourceTable();
            EnsureIndex_MineSched_Results_Tables_Implementation_TargetTable();
            EnsureData_MineSched_Results_Tables_Implementation_TargetTable();
            // Types block, starting with ActivityTypes. Nested namespaces such as
            // AncillaryActivityTypes and MiningActivityTypes sort among their sibling type names
            // by ordinal comparison. For example, the AncillaryActivityTypes entries come before
            // BenchActivityDateRange.
            EnsureIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange();
            EnsureData_MineSched_Results_Types_ActivityTypes_ActivityDateRange();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_ActivityType();
            EnsureData_MineSched_Results_Types_ActivityTypes_ActivityType();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity();
            EnsureData_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork();
            EnsureData_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity();
            EnsureData_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork();
            EnsureData_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange();
            EnsureData_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange();
            EnsureData_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange();
            EnsureData_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction();
            EnsureData_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction();
            EnsureData_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined();
            EnsureData_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction();
            EnsureData_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction();
            EnsureIndex_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail();
            EnsureData_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail();
            EnsureIndex_MineSched_Results_Types_GeologicalModelTypes_BlockModel();
            EnsureData_MineSched_Results_Types_GeologicalModelTypes_BlockModel();
            EnsureIndex_MineSched_Results_Types_GeologicalModelTypes_CSVModel();
            EnsureData_MineSched_Results_Types_GeologicalModelTypes_CSVModel();
            EnsureIndex_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock();
            EnsureData_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock();
            EnsureIndex_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock();
            EnsureData_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock();
            EnsureIndex_MineSched_Results_Types_LocationTypes_DevelopmentLocation();
            EnsureData_MineSched_Results_Types_LocationTypes_DevelopmentLocation();
            EnsureIndex_MineSched_Results_Types_LocationTypes_FillLocation();
            EnsureData_MineSched_Results_Types_LocationTypes_FillLocation();
            EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor();
            EnsureData_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor();
            EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue();
            EnsureData_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue();
            EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue();
            EnsureData_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue();
            EnsureIndex_MineSched_Results_Types_LocationTypes_Process();
            EnsureData_MineSched_Results_Types_LocationTypes_Process();
            EnsureIndex_MineSched_Results_Types_LocationTypes_ProcessFactor();
            EnsureData_MineSched_Results_Types_LocationTypes_ProcessFactor();
            EnsureIndex_MineSched_Results_Types_LocationTypes_ProcessMaximumRate();
            EnsureData_MineSched_Results_Types_LocationTypes_ProcessMaximumRate();
            EnsureIndex_MineSched_Results_Types_LocationTypes_ProductionLocation();
            EnsureData_MineSched_Results_Types_LocationTypes_ProductionLocation();
            EnsureIndex_MineSched_Results_Types_LocationTypes_SpatialLocationDescription();
            EnsureData_MineSched_Results_Types_LocationTypes_SpatialLocationDescription();
            EnsureIndex_MineSched_Results_Types_LocationTypes_Stockpile();
            EnsureData_MineSched_Results_Types_LocationTypes_Stockpile();
            EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset();
            EnsureData_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset();
            EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset();
            EnsureData_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset();
            EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset();
            EnsureData_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset();
            EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset();
            EnsureData_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset();
            EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset();
            EnsureData_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset();
            EnsureIndex_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression();
            EnsureData_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression();
            EnsureIndex_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement();
            EnsureData_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement();
            EnsureIndex_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance();
            EnsureData_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance();
            EnsureIndex_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure();
            EnsureData_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure();
            EnsureIndex_MineSched_Results_Types_MaterialTypes_MaterialClass();
            EnsureData_MineSched_Results_Types_MaterialTypes_MaterialClass();
            EnsureIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure();
            EnsureData_MineSched_Results_Types_MaterialTypes_MaterialMeasure();
            EnsureIndex_MineSched_Results_Types_MaterialTypes_Measure();
            EnsureData_MineSched_Results_Types_MaterialTypes_Measure();
            EnsureIndex_MineSched_Results_Types_MaterialTypes_NumericUserParameter();
            EnsureData_MineSched_Results_Types_MaterialTypes_NumericUserParameter();
            EnsureIndex_MineSched_Results_Types_MaterialTypes_Quality();
            EnsureData_MineSched_Results_Types_MaterialTypes_Quality();
            EnsureIndex_MineSched_Results_Types_MaterialTypes_StandardMeasure();
            EnsureData_MineSched_Results_Types_MaterialTypes_StandardMeasure();
            EnsureIndex_MineSched_Results_Types_MaterialTypes_TextUserParameter();
            EnsureData_MineSched_Results_Types_MaterialTypes_TextUserParameter();
            EnsureIndex_MineSched_Results_Types_MaterialTypes_UserCalculation();
            EnsureData_MineSched_Results_Types_MaterialTypes_UserCalculation();
            // Ordinal ordering puts uppercase before lowercase. So BenchPolygonsMiningMethod ('P')
            // runs before BenchesMiningMethod ('e'), the reverse of the field declarations.
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod();
            EnsureData_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod();
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod();
            EnsureData_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod();
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod();
            EnsureData_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod();
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod();
            EnsureData_MineSched_Results_Types_MiningMethodTypes_MiningMethod();
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation();
            EnsureData_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation();
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod();
            EnsureData_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod();
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod();
            EnsureData_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod();
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod();
            EnsureData_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod();
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod();
            EnsureData_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod();
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod();
            EnsureData_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod();
            // Period follows the MiningMethodTypes entries because "Period" compares after
            // "MiningMethodTypes" and before "PrecedenceTypes" in ordinal order.
            EnsureIndex_MineSched_Results_Types_Period();
            EnsureData_MineSched_Results_Types_Period();
            EnsureIndex_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence();
            EnsureData_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence();
            EnsureIndex_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource();
            EnsureData_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource();
            EnsureIndex_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity();
            EnsureData_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity();
            EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResource();
            EnsureData_MineSched_Results_Types_ResourceTypes_MiningResource();
            EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity();
            EnsureData_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity();
            EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate();
            EnsureData_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate();
            EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime();
            EnsureData_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime();
            EnsureIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity();
            EnsureData_MineSched_Results_Types_ResourceTypes_ResourceCapacity();
            EnsureIndex_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime();
            EnsureData_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime();
            // SpatialTypes are handled near the end, in the order Point, Polygon, Polyhedron,
            // SolidShape.
            EnsureIndex_MineSched_Results_Types_SpatialTypes_Point();
            EnsureData_MineSched_Results_Types_SpatialTypes_Point();
            EnsureIndex_MineSched_Results_Types_SpatialTypes_Polygon();
            EnsureData_MineSched_Results_Types_SpatialTypes_Polygon();
            EnsureIndex_MineSched_Results_Types_SpatialTypes_Polyhedron();
            EnsureData_MineSched_Results_Types_SpatialTypes_Polyhedron();
            EnsureIndex_MineSched_Results_Types_SpatialTypes_SolidShape();
            EnsureData_MineSched_Results_Types_SpatialTypes_SolidShape();
            EnsureIndex_MineSched_Results_Types_TargetTypes_QualityTarget();
            EnsureData_MineSched_Results_Types_TargetTypes_QualityTarget();
            EnsureIndex_MineSched_Results_Types_TargetTypes_RatioTarget();
            EnsureData_MineSched_Results_Types_TargetTypes_RatioTarget();
            // UserCalculationTarget is the final pair, so every earlier EnsureIndex and EnsureData
            // call has already run when it starts.
            EnsureIndex_MineSched_Results_Types_TargetTypes_UserCalculationTarget();
            EnsureData_MineSched_Results_Types_TargetTypes_UserCalculationTarget();
        }

        #endregion Finalizing

        #region Reading references types

        /// <summary>
        /// Resolves one ActivityDateRange reference from dataReader. It consumes exactly four bytes
        /// and returns the object stored under that key. The same key read twice returns whatever
        /// Get returns for it, so two references can point to one instance.
        /// </summary>
        public ActivityDateRange ReadClass_MineSched_Results_Types_ActivityTypes_ActivityDateRange(BinaryReader dataReader)
        {
            // Runs the index step before the key is read or looked up, so this method can be
            // called while the main stream is still being read, not only after FinalizeReadData.
            EnsureIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange();

            // BinaryReader.ReadUInt32 reads four bytes little-endian and advances the stream by
            // four. For example, the bytes 05 00 00 00 give the key 5. If fewer than four bytes
            // remain, it throws EndOfStreamException.
            UInt32 index = dataReader.ReadUInt32();

            // Looks up the key in this type's dictionary. With key 5, it returns the
            // ActivityDateRange registered under 5 in
            // index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.
            return index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Get(index);
        }

        #endregion Reading references types
    }
}
