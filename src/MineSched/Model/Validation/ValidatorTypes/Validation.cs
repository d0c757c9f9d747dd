using System;
using MineSched.Util;
using MineSched.Logic;
using MineSched.Maths;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Model.Validation;
using MineSched.Reflection;
using MineSched.Util.Localization;
using MineSched.Exceptions;

namespace MineSched.Model.Validation.ValidatorTypes
{
    // Combination of LocationDefinition.LocationTypes and BaseLocationDefinition.LocationClasses
    [NonLocalised]
    [Flags]
    public enum LocationTypes
    {
        /// <summary>
        /// Values are sequential integers, not single bits, so combining members with | gives
        /// another member's value, e.g. ProductionLocations | DevelopmentLocations equals
        /// MiningLocations.
        /// </summary>
        ProductionLocations = 1,
        DevelopmentLocations = 2,
        MiningLocations = 3,
        FillLocations = 4,
        Processes = 5,
        Stockpiles = 6
    }
}

namespace MineSched.Model.Validation
{
    #region Enums

    // This contains all elements that may be validated.
    [NonLocalised]
    public enum ValidationElement
    {
        /// <summary>
        /// The first five members are location kinds; the rest are model elements checked in their
        /// own right.
        /// </summary>
        ProductionLocations = 0, // Used in LocationConstraint validation
        FillLocations = 1, // Used in LocationConstraint validation
        Stockpiles = 2, // Used in LocationConstraint validation
        Processes = 3, // Used in LocationConstraint validation
        Headings = 4, // Used in LocationConstraint validation
        MaterialMovement = 5,
        ResourceCapacities = 6,
        ProductionResourceRates = 7,
        DevelopmentResourceRates = 8,
        ActivityMiningRate = 9,
        AncillaryActivities = 10,
        AncillaryActivityResources = 11,
        AncillaryActivityResourceCapacities = 12,
        ProductionProperties = 13,
        MaterialClasses = 14,
        MaterialQualities = 15,
        UserCalculations = 16,
        NumericUserParameters = 17,
        TextUserParameters = 18,
        PrecedenceParameters = 19,
        SpatialRelationships = 20,
        StopePrecedences = 21,
        ManualPrecedences = 22,
        PolygonPrecedences = 23,
        LocationPrecedence = 24,
        WorkingTimeCalendars =25,
        HolidayCalendars=26, 
        QualityTargets = 27,
        RatioTargets = 28,
        TargetParameters = 29,
        CsvModels = 30,
        GridModels = 31,
        LocationConstraints = 32,
        PriorityDefinition = 33,
        /// <summary>
        /// Numeric values may be stored or compared elsewhere, so append new members rather than
        /// renumbering.
        /// </summary>
        CutOffDefinition = 34,
    }

    // Individual behaviours for numeric range constraint
    [NonLocalised]
    public enum MinimumNumericRangeBehaviour
    {
        /// <summary>
        /// Zero is the default, so an unset minimum behaviour is inclusive.
        /// </summary>
        GreaterThanOrEqual = 0,
        GreaterThan = 1
    }

    // Individual behaviours for numeric range constraint
    [NonLocalised]
    public enum MaximumNumericRangeBehaviour
    {
        /// <summary>
        /// Zero is the default, so an unset maximum behaviour is inclusive.
        /// </summary>
        LessThanOrEqual = 0,
        LessThan = 1
    }

    // Returned Severity of the validation result
    [NonLocalised]
    public enum Severity
    {
        /// <summary>
        /// Error is zero, so a default Severity is an error, not a warning.
        /// </summary>
        Error = 0,
        Warning = 1
    }

    #endregion

    #region ValidationWarningCallback

    /// <summary>
    /// A ValidationWarningCallback simply reports a warning and asks whether to suppress further warnings.
    /// </summary>
    public delegate bool ValidationWarningCallback(Problem problem, out bool suppressFurtherWarnings);

    #endregion

    #region IValidationProgress

    // IValidationProgress can be used to track the progress of the validation
    public interface IValidationProgress
    {
        // Called at the start of a validation
        void Start();

        // Passes a message key to the the progress to describe the current work being done
        void Message(string messageKey, params object[] arguments);

        // This indicates the current progress as a percentage
        void Update(double percentageComplete);

        // Called when the validation has completed
        void Finish();

        // True if the user wishes to cancel the validation
        bool Cancelling { get; }
    }

    #endregion
}
