/*
 * Shared enumerations and interfaces of the scheduling model: naming, images and canvas placement,
 * item filters, date-or-event triggers, reporting columns, user-defined parameters and scenario
 * configurations. Several interfaces build on INamedObject, and IMaterialHolder combines it with
 * property-change notification, canvas placement and images. ScenarioConfigurationsExtensions
 * holds the only method bodies here, deciding from a configuration whether surface or underground
 * parts apply. Enum members carry no explicit values, so each one's numeric value is its position
 * in the declaration.
 */
using System;
using System.Drawing;
using Localization = MineSched.Util.Localization;
using Shared = MineSched.Util.Shared;

namespace MineSched.Model
{

   #region GemsHaulageResultsFieldMappingEnum 

    [Serializable]
    public enum GemsHaulageResultsFieldMappingEnum
    {
        HaulRoute,
        PeriodNumber,
        SourceName,
        SourceBlock,
        SourceGroup,
        DestinatioName,
        DestinationBlock,
        MaterialClass,
        Volume,
        Mass,
        Velocity,
    }
    #endregion
  
    public enum GroupingFields
    {
        Location,
        Group,
        Elevation,
        Material
    }

    #region HeadingShortenMethod
    [Localization.NonLocalised()]
    public enum HeadingShortenMethod
    {
        None,
        Flush,
        Centreline,
        Linear,
        Simple,
        Shortened,
        Standard,
        HeadingUsingRfg,
        HeadingUsingUncut,
    }
    #endregion

    #region ICanvasItem
    /// <summary>
    /// Because ICanvasItem extends IHasImage, every canvas item must also supply an image, a
    /// custom-image flag, an image colour and a colour list, besides its diagram location.
    /// </summary>
    public interface ICanvasItem : IHasImage
    {
        Diagram.PointD CanvasLocation { get; set; }
    }
    #endregion

    #region IGenericValue
    /// <summary>
    /// A named value paired with how it is weighted when values are combined and how it is
    /// reported, using the ValueWeighting and ValueAggregation enumerations declared below.
    /// </summary>
    public interface IGenericValue : INamedObject
    {
        ValueWeighting WeightBy { get; set; }
        ValueAggregation ReportBy { get; set; }
    }
    #endregion

    #region IHasCalendars
    public interface IHasCalendars : INamedObject
    {
        FixedBindingList<Calendar> Calendars { get; }
    }
    #endregion

    #region IHasDateOrEvent
    /// <summary>
    /// An interface that denotes an either a date or an event and a delay, i.e. something that can be scheduled to start
    /// after a certain date or event has occurred
    /// </summary>
    public interface IHasDateOrEvent
    {
        /// <summary>
        /// The trigger is read from three parts together: an event list, a delay in days, and an
        /// item filter for locations.
        /// </summary>
        EventList EventList { get; }
        decimal DelayDays { get; }
        ItemFilter LocationItemFilter { get; }
    }
    #endregion

    #region IHasImage
    /// <summary>
    /// An object that can have an image (including icon) associated with it
    /// </summary>
    public interface IHasImage
    {
        System.Drawing.Image Image { get; }
        bool UseCustomImage { get; }
        Nullable<Color> ImageColor { get; set; }
        /// <summary>
        /// Image and UseCustomImage have no setters, so both change together only through this
        /// call.
        /// </summary>
        void SetImage(System.Drawing.Image image, bool customImage);

        //
        // Returns all the colors that we can reasonably handle for these.
        //
        KnownColor[] ColorsList();
    }
    #endregion

    #region IHasLengthAlong
    public interface IHasLengthAlong
    {
        decimal LengthAlong { get; }
    }
    #endregion

    #region IHasUserOrder
    public interface IHasUserOrder
    {
        /// <summary>
        /// Nullable, so an object may carry no user order; lifted comparisons such as less-than
        /// return false when either side is null.
        /// </summary>
        Nullable<decimal> UserOrder { get; set; }
    }
    #endregion

    #region IMaterialHolder
    /// <summary>
    /// Name is redeclared here with a setter, and Image is declared again, hiding the members of
    /// INamedObject and IHasImage; a single public Name with get and set satisfies both
    /// declarations.
    /// </summary>
    public interface IMaterialHolder : INamedObject, System.ComponentModel.INotifyPropertyChanged, ICanvasItem, IHasImage
    {
        string Name { get; set; }
        bool Active { get; set; }
        System.Drawing.Image Image { get; }
    }
    #endregion

    #region INamedObject
    public interface INamedObject
    {
        /// <summary>
        /// The smallest contract in this file, extended by IGenericValue, IHasCalendars,
        /// IMaterialHolder and used by ItemFilter.AcceptItem.
        /// </summary>
        string Name { get; }
    }
    #endregion
    
    #region IPropertyDefaultsInfo
    public interface IPropertyDefaultsInfo
    {
        bool HasDefaultValue(string property, object cellValue);
    }
    #endregion
  
    #region IScheduleImportExportProvider
    /// <summary>
    /// Interface for use where a component just needs to look at ScheduleDefinition.DefaultSettings.* but
    /// importing and exporting need to have a custom schedule definition so can't just look at
    /// schedule definition.default settings
    /// </summary>
    public interface IScheduleImportExportProvider
    {
        ScheduleDefinition ScheduleDefinition { get; }

        DefaultSettings DefaultSettings { get; }
        MSProjectOutputSettings MSProjectSettings { get; }
        DirectoryReference WorkingDirectory { get; }
    }
    #endregion
    
    #region IReportingColumn
    public interface IReportingColumn
    {
        /// <summary>
        /// Each reporting column combines an internal name and quality with separate filters for
        /// production, stockpile and fill locations, development locations, materials, resources
        /// and text parameters, plus a material movement.
        /// </summary>
        string InternalName { get; }
        ChartableQuality Quality { get; }
        ItemFilter ProductionStockpileAndFillLocations { get; }
        ItemFilter DevelopmentLocations { get; }
        ItemFilter Materials { get; }
        ItemFilter Resources { get; }
        ItemFilter TextParameters { get; }
        CustomReportMaterialMovement Movement { get; }
    }
    #endregion
    
    #region IResourceState
    /// <summary>
    /// Implementers must supply equality through IEquatable as well as a write time stamp snapshot.
    /// </summary>
    public interface IResourceState : IEquatable<IResourceState>
    {
        
        MineSched.Util.Shared.Geometry.ModificationSnapshot WriteTimeStamp { get; }
    }
    #endregion

    #region ISecondaryNamedObject
    /// <summary>
    /// An interface that identifies an object which has a secondary name, e.g. an ore cube with both a primary name like
    /// RL3000 and a secondary name like OC-RL3000
    /// </summary>
    public interface ISecondaryNamedObject
    {
        string SecondaryName { get; }
    }
    #endregion

    #region ItemFilter
    /// <summary>
    /// Despite the name, ItemFilter is an interface; implementers must accept either a plain string
    /// or a named object, and must also be comparable and cloneable.
    /// </summary>
    public interface ItemFilter : IComparable, ICloneable
    {
        bool AcceptItem(string item);
        bool AcceptItem(INamedObject item);
    }
    #endregion

    #region LineDirection
    [Localization.NonLocalised()]
    public enum LineDirection
    {
        Forwards,
        Backwards
    }
    #endregion

    public enum LocationGrouping
    {
        Individual,
        Combined
    }

    #region SchedulingEventElementEnum
    [Localization.EnumVariation(new string[] { "Activated", "Completed" })]
    public enum SchedulingEventElementEnum
    {
        None,
        // locations
        Elevation,
        Polygon,
        Object,
        Group,
        EventLocationAll,
        EventLocationLevel,
        EventLocationGroup,
        EventLocationIndex,
        Entity,
        Undefined,
    }
    #endregion

    /// <summary>
    /// Values follow declaration order, so None is 10, Undefined is 16 and
    /// AutoCompleteStockpileForAll is 17; default(SchedulingEventType) is ScheduleStart, not None,
    /// and inserting a member shifts every value after it.
    /// </summary>
    public enum SchedulingEventType
    {
        ScheduleStart,
        Date,
        QuantityReached,
        QuantityPercentageComplete,
        LocationComplete,
        LocationActivated,
        StockpileFull,
        StockpileEmpty,
        PeriodComplete,
        Remove,
        None,
        ActivityStart,
        StartMining,
        EndMining,
        AutoActivateStockpileByProductSize,
        AutoCompleteStockpileByProductSize,
        Undefined,
        AutoCompleteStockpileForAll,
    }

    /// <summary>
    /// The extension methods below treat every member other than Surface as having underground, and
    /// every member other than Underground as having surface, including scope or state members such
    /// as Scheduled or None.
    /// </summary>
    public enum ScenarioConfigurations
    {
        Surface,
        Underground,
        SurfaceAndUnderground,
        OnePit,
        PreSchedule,
        Scheduled,
        Scheduling,
        Default,
        Area,
        Overall,
        None,
        FixedOperationalPlan,
        Design,
        SingleProcessor,
    }

    public static class ScenarioConfigurationsExtensions
    {
        /// <summary>True for the configurations with underground locations and development.</summary>
        public static bool HasUnderground(this ScenarioConfigurations configuration)
        {
            // Only Surface returns false; for example Underground, SurfaceAndUnderground, OnePit
            // and None all return true.
            return configuration != ScenarioConfigurations.Surface;
        }

        /// <summary>True for the configurations with surface locations.</summary>
        public static bool HasSurface(this ScenarioConfigurations configuration)
        {
            // Only Underground returns false; for example Surface and Design return true, and
            // SurfaceAndUnderground passes both this check and HasUnderground.
            return configuration != ScenarioConfigurations.Underground;
        }
    }

    #region UserDefinedParameterType
    /// <summary>
    /// Numeric is 0 and therefore the default of this type; DEFAULT is a separate member with value
    /// 2.
    /// </summary>
    public enum UserDefinedParameterType
    {
        Numeric,
        Text,
        DEFAULT,
        Formula,
        Location,
        Development,
    }
    #endregion
    
    /// <summary>
    /// Average is 0, so an unassigned ValueAggregation reads as Average.
    /// </summary>
    public enum ValueAggregation
    {
        Average,
        Aggregate,
        Last,
        Name,
        Material,
        Added,
        Insitu,
        Tonnes,
    }

    /// <summary>
    /// None is 0, so an unassigned ValueWeighting reads as None.
    /// </summary>
    public enum ValueWeighting
    {
        None,
        Volume,
        Mass,
        Length,
        OpEx,
    }

}
