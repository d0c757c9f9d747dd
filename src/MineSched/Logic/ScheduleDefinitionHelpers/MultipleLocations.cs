/*
 * Presents a selection of location definitions as one editable object, so several locations can be
 * viewed and changed together. The base class is given the locations through Connect, and most
 * getters ask its GetSameOrDefault or GetSameOrDefaultNullable helpers for one combined value
 * across all items. Most setters write the new value to every location and then raise a change
 * notification for that property. Per-activity settings are kept in a dictionary of
 * MultipleActivityLocationProperties, which is rebuilt by UpdateActivityProperties and read
 * through the indexer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Collections;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Constraints;
using MineSched.Util;

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
    public class MultipleLocations : BaseMultipleObjects<LocationDefinition>
    {
        /// <summary>
        /// Maps each activity to a wrapper over all selected locations for that activity; it is
        /// replaced as a whole on each rebuild, never edited in place.
        /// </summary>
        private Dictionary<Activity, MultipleActivityLocationProperties> activityProperties; 

        public MultipleLocations(IEnumerable<LocationDefinition> locations)
        {
            // Connect must run first because UpdateActivityProperties reads Items to build the
            // per-activity wrappers.
            base.Connect(locations);
            UpdateActivityProperties(); 
        }

        /// <summary>
        /// Takes the activity keys from the first location only, so an activity found only on other
        /// locations gets no entry. Call this again whenever the selection or the activities
        /// change, or the indexer keeps returning the old wrappers.
        /// </summary>
        public void UpdateActivityProperties()
        {
            LocationDefinition location = this.Items.FirstOrDefault();
            if(location != null)
            { 
                var activities = location.ActivityProperties.Keys;
                // Each wrapper is given the whole Items set, not just the first location, so it
                // covers every selected location for its activity.
                this.activityProperties = activities.Select(a => new MultipleActivityLocationProperties(a, this.Items)).ToDictionary(m => m.Activity);  
            }else
            {
                // An empty selection still gets an empty dictionary, so the indexer finds no entry
                // instead of failing on a missing dictionary.
                this.activityProperties = new Dictionary<Activity, MultipleActivityLocationProperties>();        
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the activity has no entry, so callers must check
        /// the result.
        /// </summary>
        public MultipleActivityLocationProperties this[Activity activity]
        {
            get
            {
                MultipleActivityLocationProperties properties;
                if (!this.activityProperties.TryGetValue(activity, out properties))
                {   
                    return null;
                }
                return properties;
            }
        }

        public bool? Active
        {
            // The combined value comes from the base helper rather than from a single location.
            get { return GetSameOrDefaultNullable(l => l.Active); } 
            // A null value leaves every location unchanged but still raises the notification. This
            // null-skip pattern recurs in every nullable setter below.
            set { if (value.HasValue) { foreach (var location in Items) { location.Active = value.Value; } } RaisePropertyChanged("Active"); }
        }

        public string Name
        {
            // With one location this is its own name; with several the names are joined by spaces,
            // e.g. "Pit1" and "Pit2" give "Pit1 Pit2".
            get {return Items.Length == 1 ? Items[0].Name : string.Join(" ", Items.Select(l=>l.Name).ToArray()); }
            // Renaming applies only when exactly one location is selected; with more, the call
            // only raises the notification and no name changes.
            set { if (Items.Length == 1) Items[0].Name = value; RaisePropertyChanged("Name"); }
        }

        public Image Image
        {
            // Shows the first location's image, whatever the other locations hold.
            get { return Items[0].Image; }
            set { foreach (var item in Items) { item.Image = value; } RaisePropertyChanged("Image"); }
        }

        public bool? UseCustomImage
        {
            // && binds tighter than ||, so this is true when the helper yields null, and otherwise
            // follows the first location's flag. When the helper yields null, this and
            // UseDefaultImage are both true.
            get { return !GetSameOrDefaultNullable(l => l.UseCustomImage).HasValue || Count > 0 && Items[0].UseCustomImage; }
        }

        public bool? UseDefaultImage
        {
            // Mirror of UseCustomImage: true when the helper yields null, otherwise the inverse of
            // the first location's flag.
            get { return !GetSameOrDefaultNullable(l => l.UseCustomImage).HasValue || Count > 0 && !Items[0].UseCustomImage; }
        }

        public Color? ImageColor
        {
            get { return GetSameOrDefault(l => l.ImageColor); }
            set { if (value.HasValue) { foreach (var location in Items) { location.ImageColor = value.Value; } } RaisePropertyChanged("ImageColor"); }
        }

        public LocationDefinition.LocationTypes? LocationType
        {
            // Read-only; it changes only through TypeAndConfiguration, which raises its
            // notification.
            get { return GetSameOrDefaultNullable(l => l.LocationType); }
        }

        public LocationDefinition.LocationConfiguration? Configuration
        {
            get { return GetSameOrDefaultNullable(l => l.Configuration); }
        }

        public LocationDefinition.LocationTypeAndConfig? TypeAndConfiguration
        {
            // Type and configuration are set together, so the separate LocationType and
            // Configuration views have no setters of their own.
            get { return GetSameOrDefaultNullable(l => l.TypeAndConfiguration); }
            set
            {
                if (value.HasValue) { foreach (var location in Items) { location.TypeAndConfiguration = value.Value; } }
                RaisePropertyChanged("TypeAndConfiguration");
                // LocationType and Configuration are raised as well, because setting the combined
                // value can change what those read-only views return.
                RaisePropertyChanged("LocationType");
                RaisePropertyChanged("Configuration");
            }
        }

        public MiningLocationsCollection Collection
        {
            get { return GetSameOrDefault(l => l.Collection); }
            // Reference-typed setters have no HasValue guard, so assigning null writes null to
            // every location.
            set { foreach (var location in Items) { location.Collection = value; } RaisePropertyChanged("Collection"); }
        }

        public GeologicalModelSource GeologicalSource
        {
            get { return GetSameOrDefault(l => l.GeologicalSource); }
            set { foreach (var location in Items) { location.GeologicalSource = value; } RaisePropertyChanged("GeologicalSource"); }
        }

        public LocationDefinition.MiningMethods? MiningMethod
        {
            get { return GetSameOrDefaultNullable(l => l.MiningMethod); }
            set { if (value.HasValue) { foreach (var location in Items) { location.MiningMethod = value.Value; } } RaisePropertyChanged("MiningMethod"); }
        }


        public string GroupRange
        {
            get { return GetSameOrDefault(l => l.GroupRange); }
            set { foreach (var location in Items) { location.GroupRange = value; } RaisePropertyChanged("GroupRange"); }
        }

        public LocationDefinition.Directions? Direction
        {
            get { return GetSameOrDefaultNullable(l => l.Direction); }
            set { if (value.HasValue) { foreach (var location in Items) { location.Direction = value.Value; } } RaisePropertyChanged("Direction"); }
        }

        public decimal? DirectionNumber
        {
            get { return GetSameOrDefaultNullable(l => l.DirectionNumber); }
            set { if (value.HasValue) { foreach (var location in Items) { location.DirectionNumber = value.Value; } } RaisePropertyChanged("DirectionNumber"); }
        }

        public string DirectionDField
        {
            get { return GetSameOrDefault(l => l.DirectionDField); }
            set { foreach (var location in Items) { location.DirectionDField = value; } RaisePropertyChanged("DirectionDField"); }
        }

        public bool? ConsolidateBlocks
        {
            get { return GetSameOrDefaultNullable(l => l.ConsolidateBlocks); }
            set { if (value.HasValue) { foreach (var location in Items) { location.ConsolidateBlocks = value.Value; } } RaisePropertyChanged("ConsolidateBlocks"); }
        }

        public decimal? BlockSizeY
        {
            get { return GetSameOrDefaultNullable(l => l.BlockSizeY); }
            set { if (value.HasValue) { foreach (var location in Items) { location.BlockSizeY = value.Value; } } RaisePropertyChanged("BlockSizeY"); }
        }

        public decimal? BlockSizeX
        {
            get { return GetSameOrDefaultNullable(l => l.BlockSizeX); }
            set { if (value.HasValue) { foreach (var location in Items) { location.BlockSizeX = value.Value; } } RaisePropertyChanged("BlockSizeX"); }
        }

        public LocationDefinition.BenchElevations? BenchElevation
        {
            get { return GetSameOrDefaultNullable(l => l.BenchElevation); }
            set { if (value.HasValue) { foreach (var location in Items) { location.BenchElevation = value.Value; } } RaisePropertyChanged("BenchElevation"); }
        }

        public string FirstBenchElevation
        {
            get { return GetSameOrDefault(l => l.FirstBenchElevation); }
            set { foreach (var location in Items) { location.FirstBenchElevation = value; } RaisePropertyChanged("FirstBenchElevation"); }
        }

        public string LastBenchElevation
        {
            get { return GetSameOrDefault(l => l.LastBenchElevation); }
            set { foreach (var location in Items) { location.LastBenchElevation = value; } RaisePropertyChanged("LastBenchElevation"); }
        }

        public string BenchHeight
        {
            get { return GetSameOrDefault(l => l.BenchHeight); }
            set { foreach (var location in Items) { location.BenchHeight = value; } RaisePropertyChanged("BenchHeight"); }
        }

        public FileReference StringFilename
        {
            // The file reference is cast to string for the helper and the result cast back, so the
            // helper works on the path text. The same round trip is used for DTMFilePath,
            // SolidsFilename and StartPositionFile.
            get { return (FileReference)GetSameOrDefault<string>(l => (string)l.StringFilename); }
            set { foreach (var location in Items) { location.StringFilename = value; } RaisePropertyChanged("StringFilename"); }
        }

        public FileReference DTMFilePath
        {
            get { return (FileReference)GetSameOrDefault<string>(l => (string)l.DTMFilePath); }
            set { foreach (var location in Items) { location.DTMFilePath = value; } RaisePropertyChanged("DTMFilePath"); }
        }

        public FileReference SolidsFilename
        {
            get { return (FileReference)GetSameOrDefault<string>(l => (string)l.SolidsFilename); }
            set { foreach (var location in Items) { location.SolidsFilename = value; } RaisePropertyChanged("SolidsFilename"); }
        }

        public MineSched.Util.Shared.Geometry.IGeometrySource GeometrySource
        {
            get { return GetSameOrDefault(l => l.GeometrySource); }
            set { foreach (var location in Items) { location.GeometrySource = value; } RaisePropertyChanged("GeometrySource"); }
        }

        public MineSched.Util.Shared.Geometry.IGeometrySource SolidsGeometrySource
        {
            get { return GetSameOrDefault(l => l.SolidsGeometrySource); }
            set { foreach (var location in Items) { location.SolidsGeometrySource = value; } RaisePropertyChanged("SolidsGeometrySource"); }
        }

        public MineSched.Util.Shared.Geometry.IGeometrySource StringGeometrySource
        {
            get { return GetSameOrDefault(l => l.StringGeometrySource); }
            set { foreach (var location in Items) { location.StringGeometrySource = value; } RaisePropertyChanged("StringGeometrySource"); }
        }

        public bool? UsePartialPercentages
        {
            get { return GetSameOrDefaultNullable(l => l.UsePartialPercentages); }
            set { if (value.HasValue) { foreach (var location in Items) { location.UsePartialPercentages = value.Value; } } RaisePropertyChanged("UsePartialPercentages"); }
        }

        public LocationDefinition.PartialConstraintType? PartialConstraint
        {
            get { return GetSameOrDefaultNullable(l => l.PartialConstraint); }
            set { if (value.HasValue) { foreach (var location in Items) { location.PartialConstraint = value.Value; } } RaisePropertyChanged("PartialConstraint"); }
        }

        public int? PartialPrecision
        {
            get { return GetSameOrDefaultNullable(l => l.PartialPrecision); }
            set { if (value.HasValue) { foreach (var location in Items) { location.PartialPrecision = value.Value; } } RaisePropertyChanged("PartialPrecision"); }
        }

        public decimal? DelayBeforeActivity
        {
            get { return GetSameOrDefaultNullable(l => l.DelayBeforeActivity); }
            set { if (value.HasValue) { foreach (var location in Items) { location.DelayBeforeActivity = value.Value; } } RaisePropertyChanged("DelayBeforeActivity"); }
        }

        public decimal? DelayAfterActivity
        {
            get { return GetSameOrDefaultNullable(l => l.DelayAfterActivity); }
            set { if (value.HasValue) { foreach (var location in Items) { location.DelayAfterActivity = value.Value; } } RaisePropertyChanged("DelayAfterActivity"); }
        }

        public FixedBindingList<ConstraintReference> Constraints
        {
            // Returns the first location's constraint list itself rather than a combined view, so
            // edits through it reach only that location.
            get {return this.Items[0].Constraints; }
        }

        public string UpperDTMFilename
        {
            get { return GetSameOrDefault(l=>l.UpperDTMFilename); }
            set { foreach(var location in Items){location.UpperDTMFilename = value;} RaisePropertyChanged("UpperDTMFilename");     }
        }

        public string LowerDTMFilename
        {
            get { return GetSameOrDefault(l=>l.LowerDTMFilename); }
            set { foreach(var location in Items){location.LowerDTMFilename = value;} RaisePropertyChanged("LowerDTMFilename");     }
        }

        public LocationDefinition.StartPositionType? StartPosition
        {
            get { return GetSameOrDefaultNullable(l=>l.StartPosition);}
            // value != null on a nullable is the same test as HasValue in the other setters.
            set {if(value!= null) {foreach(var location in Items){ location.StartPosition = value.Value;}} RaisePropertyChanged("StartPosition");}
        }

        public int? StartPositionStringNumber
        {
            get { return GetSameOrDefaultNullable( l=>l.StartPositionStringNumber );}
            set {if(value != null) {foreach(var location in Items){location.StartPositionStringNumber = value.Value;}} RaisePropertyChanged("StartPositionStringNumber");}
        }

        public string DTMObject
        {
            get {return GetSameOrDefault(l=>l.DTMObject); }
            set {foreach(var location in Items){location.DTMObject = value;} RaisePropertyChanged("DTMObject");     }
        }

        public decimal? StartPositionX
        {
            get {return GetSameOrDefaultNullable(l=>l.StartPositionX);}
            set {if(value != null) {foreach(var location in Items){location.StartPositionX = value.Value;}} RaisePropertyChanged("StartPositionX");}
        }

        public decimal? StartPositionY
        {
            get {return GetSameOrDefaultNullable(l=>l.StartPositionY);}
            set {if(value != null) {foreach(var location in Items){location.StartPositionY = value.Value;}} RaisePropertyChanged("StartPositionY");     }
        }

        public FileReference StartPositionFile
        {
            get {return (FileReference)GetSameOrDefault<string>(l=>(string)l.StartPositionFile);}
            set {foreach(var location in Items){location.StartPositionFile = value;} RaisePropertyChanged("StartPositionFile");      }
        }

        public string Comments
        {
            get { return GetSameOrDefault(l => l.Comments); }
            set { foreach (var location in Items) { location.Comments = value; } RaisePropertyChanged("Comments"); }
        }

        /// <summary>
        /// Passes both the image and the custom flag to each location's own SetImage. Only "Image"
        /// is raised here, so bindings on UseCustomImage and UseDefaultImage are not told the flag
        /// changed.
        /// </summary>
        public void SetImage(Image image, bool custom)
        {
            foreach(var location in Items)
            {
                location.SetImage(image, custom);
            }
            RaisePropertyChanged("Image"); 
        }

        /// <summary>
        /// Looks the name up on MultipleLocations by typeof rather than GetType, so properties
        /// declared only on a subclass are not found. For an unknown name, reflection returns null
        /// instead of throwing.
        /// </summary>
        protected override System.Reflection.PropertyInfo GetProperty(string propertyName)
        {
            // Only public instance and static properties of this type are searched, which covers
            // every wrapper property declared above.
            return typeof(MultipleLocations).GetProperty(propertyName);
        }
    }
}
