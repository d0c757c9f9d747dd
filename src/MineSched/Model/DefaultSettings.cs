/*
 * Holds the defaults a scenario starts from: new-item prefixes, two canvas settings, date formats
 * and folders, and one settings object per graphical output in its file and GEMS forms. The
 * constructor creates every object, and the object properties have private setters, so callers
 * change them in place rather than replacing them. The formats, folders and file format are plain
 * settable values. Serializers that honour the Serializable attribute store the fields directly
 * and do not call the constructor on load, so the values set here apply to newly created objects.
 */
using System;
using System.Collections.Generic;
using MineSched.Model.GraphicalOutput;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.Model
{
    /// <summary>
    /// The scenario-wide defaults: the naming and icons of new schedule items, the canvases'
    /// view settings, the date formats and folders of outputs, the graphical (file and GEMS)
    /// outputs and the animation settings.
    /// </summary>
    [Serializable]
    public class DefaultSettings
    {
        /// <summary>
        /// Afterwards every property is non-null except CustomReportsDescription,
        /// CustomReportsSecondLine and GraphicalOutputGEMSTagValue, which are never set here and
        /// stay null.
        /// </summary>
        public DefaultSettings()
        {
            // Each new-item default is given only its Prefix, so every other SchemaItemDefault
            // member keeps that class's own initial value.
            SurfaceMiningLocation = new SchemaItemDefault { Prefix = "Pit" };
            UndergroundMiningLocation = new SchemaItemDefault { Prefix = "Stope" };
            FillLocation = new SchemaItemDefault { Prefix = "Fill" };
            Stockpile = new SchemaItemDefault { Prefix = "Stockpile" };
            Process = new SchemaItemDefault { Prefix = "Process" };
            DevelopmentCollection = new SchemaItemDefault { Prefix = "Development" };
            MiningLocationsCollection = new SchemaItemDefault { Prefix = "Collection" };

            // Two separate instances, so a change to the activities canvas settings never alters
            // the main canvas settings.
            Canvas = new CanvasSettings();
            ActivitiesCanvas = new CanvasSettings();

            // All three formats put the two-digit day and month first and the four-digit year
            // last. They start out equal but are separate strings that can be changed one by one.
            InputDateTimeFormat = "dd/MM/yyyy";
            CustomReportsDateTimeFormat = "dd/MM/yyyy";
            GraphicalOutputDateTimeFormat = "dd/MM/yyyy";
            // Both folders start as empty strings rather than null.
            CustomReportsOutputFolder = "";
            GraphicalOutputFolder = "";
            GraphicalOutputFileFormat = ProductType.Dratato;

            GraphicalOutputBlocks = new Blocks();
            GraphicalOutputGemsBlocks = new GemsBlocks();
            // This is the only output object given a reference to these settings, and it receives
            // it while the constructor is still running. The properties assigned after this line
            // are still null at that moment.
            GraphicalOutputDevelopment = new MineSched.Model.GraphicalOutput.Development(this);
            GraphicalOutputGemsDevelopment = new GemsDevelopment();
            GraphicalOutputBenchPlans = new BenchPlans();
            GraphicalOutputGemsBenchPlans = new GemsBenchPlans();
            GraphicalOutputEndOfPeriodSurfaces = new EndOfPeriodSurfaces();
            GraphicalOutputGemsEndOfPeriodSurfaces = new GemsEndOfPeriodSurfaces();
            // The field-mapping list is created empty, so mappings can be added without a null
            // check.
            GemsHaulageResultMapping = new GemsHaulageResultMapping { FieldMappings = new List<GemsFieldMapping>() };
            AnimationSettings = new AnimationSettings();
        }

        #region new item defaults
        public SchemaItemDefault SurfaceMiningLocation { get; private set; }
        public SchemaItemDefault UndergroundMiningLocation { get; private set; }
        public SchemaItemDefault FillLocation { get; private set; }
        public SchemaItemDefault Stockpile { get; private set; }
        public SchemaItemDefault Process { get; private set; }
        public SchemaItemDefault DevelopmentCollection { get; private set; }
        public SchemaItemDefault MiningLocationsCollection { get; private set; }
        #endregion

        #region canvases
        public CanvasSettings Canvas { get; private set; }
        public CanvasSettings ActivitiesCanvas { get; private set; }
        #endregion

        #region formats and folders
        /// <summary>The date format of dates read from workbooks.</summary>
        public String InputDateTimeFormat { get; set; }
        public String CustomReportsDateTimeFormat { get; set; }
        /// <summary>The folder of custom reports, relative to the scenario's working directory.</summary>
        public String CustomReportsOutputFolder { get; set; }
        public String CustomReportsDescription { get; set; }
        public String CustomReportsSecondLine { get; set; }
        public String GraphicalOutputDateTimeFormat { get; set; }
        /// <summary>The folder of graphical outputs, relative to the scenario's working directory.</summary>
        public String GraphicalOutputFolder { get; set; }
        public ProductType GraphicalOutputFileFormat { get; set; }
        public String GraphicalOutputGEMSTagValue { get; set; }
        #endregion

        #region graphical outputs
        /// <summary>
        /// The file and GEMS forms of each output are separate objects of different types, so
        /// settings for one form do not carry over to the other.
        /// </summary>
        public Blocks GraphicalOutputBlocks { get; private set; }
        public GemsBlocks GraphicalOutputGemsBlocks { get; private set; }
        public MineSched.Model.GraphicalOutput.Development GraphicalOutputDevelopment { get; private set; }
        public GemsDevelopment GraphicalOutputGemsDevelopment { get; private set; }
        public BenchPlans GraphicalOutputBenchPlans { get; private set; }
        public GemsBenchPlans GraphicalOutputGemsBenchPlans { get; private set; }
        public EndOfPeriodSurfaces GraphicalOutputEndOfPeriodSurfaces { get; private set; }
        public GemsEndOfPeriodSurfaces GraphicalOutputGemsEndOfPeriodSurfaces { get; private set; }
        public GemsHaulageResultMapping GemsHaulageResultMapping { get; private set; }
        public AnimationSettings AnimationSettings { get; private set; }
        #endregion
    }
}
