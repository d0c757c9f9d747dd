/*
 * Reads the locations section of a scenario XML document into the scenario's schedule definition,
 * along with heading and development-collection data. ReadLocations walks the child elements in
 * document order and hands each recognised name to its reader. Mining and fill locations both go
 * through ReadLocation, which fills a LocationDefinition from mostly optional elements with
 * defaults. It resolves names of collections, geological models and user parameters against
 * lookups already held on _Scenario.ScheduleDefinition. Mining locations also gather per-activity
 * properties through the idToActivity map and are collected in miningLocations, which becomes the
 * design's Locations array at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

using Diagram;

using MineSched.Model.Development;
using System.Diagnostics;
using MineSched.Model.Activities;
using MineSched.Model.Constraints;
using MineSched.Expression;
using MineSched.Util.Shared.Geometry;
using System.Globalization;

namespace MineSched.Model.IO.XML {
    public partial class ScenarioReader : IPathResolver {
    
        /// <summary>
        /// Maps the profile keyword without regard to case; a null element, empty text or any other
        /// word falls back to Rectangle, so "CIRCLE" gives Circle and "ellipse" gives Rectangle.
        /// </summary>
        private static ProfileType ReadProfileType(XElement x) {
            if (x != null &&
                !string.IsNullOrEmpty(x.Value)) {
                if (x.Value.Equals("stringfile", StringComparison.InvariantCultureIgnoreCase)) {
                    return ProfileType.StringFile;
                } else if (x.Value.Equals("rectangle", StringComparison.InvariantCultureIgnoreCase)) {
                    return ProfileType.Rectangle;
                } else if (x.Value.Equals("circle", StringComparison.InvariantCultureIgnoreCase)) {
                    return ProfileType.Circle;
                }
            }
            return ProfileType.Rectangle;

        }

        /// <summary>
        /// Builds the heading from its name, direction and status flag, then links its development
        /// collection by name. A dev_collection name that matches no registered collection sets
        /// Collection to null, so collections must already be in DevelopmentCollections when a
        /// heading names them.
        /// </summary>
        internal Heading ReadHeading(  XElement x) {
            Heading h = ReadHeadingBase(x);
            if (x.Element("dev_collection") != null) {
                h.Collection = GetDevelopmentsCollection(x.Element("dev_collection"));
            }
            return h;
        }


        /// <summary>
        /// Reads only what needs no lookups: the name attribute, the direction and the status flag.
        /// preparemodelstatuscurrent is read only when present; otherwise IsPrepareModelCurrent
        /// keeps the value a new Heading starts with.
        /// </summary>
        internal static Heading ReadHeadingBase(XElement x) {
            Heading h = new Heading();
            h.Name = (string)x.Attribute("name");
            h.Direction = ReadDirection(x.Element("direction"));
            if (x.Element("preparemodelstatuscurrent") != null) {
                h.IsPrepareModelCurrent = ReadBool(x.Element("preparemodelstatuscurrent"), false);
            }
            return h;
        }

        /// <summary>
        /// Only the exact lowercase text "backwards" selects Backwards; "Backwards", empty text or
        /// any other value reads as Forwards.
        /// </summary>
        private static LineDirection ReadDirection(XElement x) {
            string s = ReadString(x);
            if (s == "backwards") {
                return LineDirection.Backwards;
            } else {
                return LineDirection.Forwards;
            }
        }

        /// <summary>
        /// Each call starts a fresh miningLocations list, so the final Locations array holds only
        /// the mining locations found in this call. Children are handled in document order, and any
        /// name other than the five checked below is skipped.
        /// </summary>
        private void ReadLocations(XElement x) {
            miningLocations = new List<LocationDefinition>();
            foreach (XElement l in x.Elements()) {
                if (l.Name == "mininglocation") {
                    ReadMiningLocation(l);
                }
                if (l.Name == "filllocation") {
                    this.ReadFillLocation(l);
                }
                if (l.Name == "stockpile") {
                    ReadStockpile(l);
                }
                if (l.Name == "process") {
                    ReadProcess(l);
                }
                if (l.Name == "development") {
                    this.ReadDevelopmentLocation(l);
                }
            }
            // Fill locations are added to ScheduleDefinition.Locations by their reader but never
            // to miningLocations, so they are not part of this array.
            _Scenario.ScheduleDefinition.DevelopmentSetup.Design.Locations = miningLocations.ToArray();
        }

        /// <summary>
        /// Reads or reuses a development collection, then assigns it to every existing heading
        /// accepted by the headingswildcard filter. Headings must already be in Design.Headings for
        /// the filter to reach them, and a heading matched by several development elements ends up
        /// with the collection of the last one read.
        /// </summary>
        private void ReadDevelopmentLocation(XElement x) {
            var col=ReadDevelopmentCollection(x);
            // The wildcard is resolved against MaterialHoldersLookup, and the resulting filter's
            // AcceptItem decides which headings below receive the collection.
            var filter=ReadItemFilter<INamedObject>(x.Element("headingswildcard"),this._Scenario.ScheduleDefinition.MaterialHoldersLookup);
            Heading[] headings = this._Scenario.ScheduleDefinition.DevelopmentSetup.Design.Headings.Where(filter.AcceptItem).ToArray();
            foreach (Heading h in headings)
            {
                h.Collection = col;
            }
        }
      
        /// <summary>
        /// The returned definitions are discarded; each call matters only for registering its
        /// collection in DevelopmentCollections. A null element reads nothing.
        /// </summary>
        private void ReadDevelopmentCollections(XElement x) {
            if (x != null) {
                foreach (XElement e in x.Elements()) {
                    ReadDevelopmentCollection(e);
                }
            }
        }

        /// <summary>
        /// The name comes from the name attribute, else from a name child element; one of them is
        /// required, since a null name makes the Equals call throw. A name equal to the default's
        /// returns the shared DevelopmentDefinition.Default instance and writes canvas data onto it
        /// without adding it to the list. Any other name creates and registers a new definition.
        /// Registering the same name twice adds two entries, and the FirstOrDefault lookups
        /// elsewhere in this file then find the first one.
        /// </summary>
        private DevelopmentDefinition ReadDevelopmentCollection(XElement element) {
            DevelopmentDefinition col = DevelopmentDefinition.Default;
            string name = (string)element.Attribute("name") ?? (string)element.Element("name");
            if (!name.Equals(DevelopmentDefinition.Default.Name)) {
                col = new DevelopmentDefinition() { Name = name, Comment = (string)element.Attribute("comment") };
                _Scenario.ScheduleDefinition.DevelopmentCollections.Add(col);
            }
            this.ReadCanvasItem(element.Element("canvas"), col);
            return col;
        }

        /// <summary>
        /// Active defaults to true when its element is missing. The canvas element is required,
        /// because ReadCanvasItem reads its children directly.
        /// </summary>
        private void ReadMaterialHolder(XElement x, IMaterialHolder h) {
            h.Name = (string)x.Element("name");
            h.Active = ReadBool(x.Element("active"), true);
            ReadCanvasItem(x.Element("canvas"), h);
        }

        /// <summary>
        /// Both locationx and locationy are required: XElement's explicit double conversion throws
        /// on a missing element and parses with XmlConvert, so coordinates must use invariant
        /// format such as "12.5".
        /// </summary>
        private void ReadCanvasItem(XElement x, ICanvasItem i) {
            this.ReadHasImage(x, i);
            i.CanvasLocation = new PointD((double)x.Element("locationx"), (double)x.Element("locationy"));
        }


        /// <summary>
        /// The working directory is set before ReadLocation runs, and the finished location is
        /// added both to ScheduleDefinition.Locations and to miningLocations.
        /// </summary>
        private void ReadMiningLocation(XElement x) {
            var loc = new LocationDefinition() { DefaultWorkingDirectory = (string)Scenario.WorkingDirectory};
            ReadLocation(x, loc,LocationDefinition.LocationTypes.Mining);
            ReadLocationAllActivityProperties(x, loc);
            _Scenario.ScheduleDefinition.Locations.Add(loc);
            miningLocations.Add(loc);
        }

        private void ReadLocationAllActivityProperties(XElement x, LocationDefinition location) {
            // Fills location.ActivityProperties from the activity children of activityproperties,
            // with each child turned into one key/value pair by ReadLocationActivityProperties.
            ReadList<Activity, ActivityLocationProperties>(
                location.ActivityProperties,
                x.Element("activityproperties"),
             "activity", ReadLocationActivityProperties);
        }

        /// <summary>
        /// An activityid that is missing, 0 or not a key of idToActivity yields a default pair with
        /// a null key and a null value, and nothing else in the element is read. idToActivity must
        /// therefore be filled before locations are read.
        /// </summary>
        private KeyValuePair<Activity, ActivityLocationProperties> ReadLocationActivityProperties(XElement x) {
            int activityKey = ReadInt(x.Attribute("activityid"), 0);
            if (activityKey == 0 || !idToActivity.ContainsKey(activityKey)) {
                //activity not found
                return new KeyValuePair<Activity, ActivityLocationProperties>();
            }
            var activity = idToActivity[activityKey];
            var props = ReadActivityProperties(x, activity);
            return new KeyValuePair<Activity, ActivityLocationProperties>(activity, props);
        }
        /// <summary>
        /// Active defaults to true and the three delays default to 0 when their elements are
        /// missing. A quantity element is required, because ReadActivityQuantity reads its children
        /// directly.
        /// </summary>
        private ActivityLocationProperties ReadActivityProperties(XElement x, Activity activity) {
            ActivityLocationProperties p = new ActivityLocationProperties();
            p.Active = ReadBool(x.Element("active"), true);
            if (x.Element("comment") != null) {
                p.Comments = (string)x.Element("comment");
            }
            // The microsoftproject block is optional; without it the prefix, suffix and quantity
            // units keep the values of a new ActivityLocationProperties.
            XElement project = x.Element("microsoftproject");
            if (project!=null) {
                p.MSProjectNamePrefix = (string)project.Element("prefix");
                p.MSProjectNameSuffix = (string)project.Element("suffix");
                p.MSProjectQuantityUnits = (string)project.Element("quantityunits");
            }
            ReadActivityQuantity(x.Element("quantity"), p);
            // A missing polygonsequence element reads as User.
            p.PolygonSequence = ReadPolygonSequenceType(x.Element("polygonsequence"));
            p.PolygonSequenceUser = (string)x.Element("polygonsequenceuser");
            p.DelayBeforeActivity = ReadDecimal(x.Element("delaybefore"), 0m);
            p.DelayBetweenPolygons = ReadDecimal(x.Element("delaybetweenpolygons"), 0m);
            p.DelayAfterActivity = ReadDecimal(x.Element("delayafter"), 0m);
            var precElement = x.Element("precedences");
            // Precedences are read only when this block exists. Inside it, a missing percentage
            // reads as 100 and a missing switch as false; without the block every precedence field
            // keeps its initial value.
            if (precElement!=null) {
                p.UseProductionPrecedences = ReadBool(precElement.Element("useproduction"),false);
                // An id that is not in idToActivity leaves the activity null, while the matching
                // Use switch is still read on its own.
                p.ProductionPrecedencesActivity = ReadActivityFromId(precElement.Element("productionactivityid"));
                p.ProductionPrecedencesActivityPercent = ReadDecimal(precElement.Element("productionactivitypercent"),100m);
                p.UseActivityOnOtherLocationForSplitPrecedences = ReadBool(precElement.Element("useotherlocations"),false);
                p.ActivityOnOtherLocationForSplitPrecedences = ReadActivityFromId(precElement.Element("otherlocationactivityid"));
                p.ActivityOnOtherLocationForSplitPrecedencesPercent = ReadDecimal(precElement.Element("otherlocationactivitypercent"),100m);
                p.UseActivityOnSameLocationForSplitPrecedences = ReadBool(precElement.Element("usesamelocation"),false);
                p.ActivityOnSameLocationForSplitPrecedences = ReadActivityFromId(precElement.Element("samelocationactivityid"));
                p.ActivityOnSameLocationForSplitPrecedencesPercent = ReadDecimal(precElement.Element("samelocationactivitypercent"),100m);
                p.HonourDevelopmentPrec = ReadBool(precElement.Element("usedevelopment"),false);
            }
            return p;
        }

        /// <summary>
        /// TryGetValue sets a to null when actId is not a key, so an unknown id returns null rather
        /// than throwing.
        /// </summary>
        private Activity ReadActivityFromId(XElement x) {
            int actId = ReadInt(x, 0);
            Activity a;
            this.idToActivity.TryGetValue(actId, out a);
            return a;
        }

        /// <summary>
        /// Only a missing element or the exact text "user" gives User; any other value gives
        /// Mining.
        /// </summary>
        private ActivityLocationProperties.PolygonSequenceType ReadPolygonSequenceType(XElement element) {
            if (element == null || ReadString(element) == "user") {
                return ActivityLocationProperties.PolygonSequenceType.User;
            }
            return ActivityLocationProperties.PolygonSequenceType.Mining;
        }

        /// <summary>
        /// Exactly one quantity form is taken, checked in the order csvfile, value, expression, so
        /// an element holding both csvfile and value is read as a CSV file. With none of the three,
        /// an InvalidDataException stops the read.
        /// </summary>
        private void ReadActivityQuantity(XElement x, ActivityLocationProperties a) {
            if (x.Element("csvfile") != null) {
                a.QuantityEntryMethod = ActivityLocationProperties.QuantityMethod.CSVFile;
                a.CSVFileQuantity = (string)x.Element("csvfile");
            } else if (x.Element("value") != null) {
                a.QuantityEntryMethod = ActivityLocationProperties.QuantityMethod.FixedNumeric;
                a.FixedNumericQuantity = ReadDecimal(x.Element("value"), 0m);
            } else if (x.Element("expression") != null) {
                a.QuantityEntryMethod = ActivityLocationProperties.QuantityMethod.RelativeExpression;
                a.RelativeExpressionQuantity = (string)x.Element("expression");
                // The expression form also reads a material-class filter from materialclasses,
                // resolved against MaterialClassesLookup.
                a.QuantityMaterials = ReadItemFilter<INamedObject>(x.Element("materialclasses"), _Scenario.ScheduleDefinition.MaterialClassesLookup);
            } else {
                throw new InvalidDataException("Unexpected data");
            }
        }


        /// <summary>
        /// Fill locations read no activity properties and are not added to miningLocations.
        /// </summary>
        private void ReadFillLocation(XElement x) {
            var loc = new LocationDefinition() { DefaultWorkingDirectory = (string)Scenario.WorkingDirectory};
            ReadLocation(x, loc, LocationDefinition.LocationTypes.Fill);
            _Scenario.ScheduleDefinition.Locations.Add(loc);
        }


        /// <summary>
        /// Resolves a mining-location collection by exact, case-sensitive name. A missing element
        /// or an unmatched name gives null, and when names repeat the first collection wins.
        /// Collections must be registered before locations that refer to them.
        /// </summary>
        private MiningLocationsCollection GetMiningLocationsCollection(XElement x) {
            MiningLocationsCollection res = null;
            
            if (x != null) {
                string collectionName = (string)x;
                res = _Scenario.ScheduleDefinition.Collections.FirstOrDefault(collection => collection.Name == collectionName);
            }
            return res;
        }
        /// <summary>
        /// Same lookup over DevelopmentCollections, with the same null and first-match rules.
        /// </summary>
        private DevelopmentDefinition GetDevelopmentsCollection(XElement x) {
            DevelopmentDefinition res = null;
            
            if (x != null) {
                string collectionName = (string)x;
                res = _Scenario.ScheduleDefinition.DevelopmentCollections.FirstOrDefault(collection => collection.Name == collectionName);
            }
            return res;
        }

        /// <summary>
        /// Searches GeologicalModels in order for an exact name match; a missing element or an
        /// unmatched name returns null.
        /// </summary>
        private GeologicalModelSource ReadGeologicalSource(XElement x) {
            if (x!=null) {
                string geoName=(string)x;
                return _Scenario.ScheduleDefinition.GeologicalModels.FirstOrDefault(g=>g.Name==geoName);
            }
            return null;
        }
        /// <summary>
        /// Dictionary form of the same lookup; a name that is not a key returns null instead of
        /// throwing.
        /// </summary>
        private static GeologicalModelSource ReadGeologicalSource(XElement x, Dictionary<String,GeologicalModelSource> lookup) {
            if (x!=null) {
                string geoName=(string)x;
                GeologicalModelSource res;
                if (lookup.TryGetValue(geoName,out res)) {
                    return res;
                }
            }
            return null;
        }


        /// <summary>
        /// Same pattern for profiles: a missing element or an unknown name returns null.
        /// </summary>
        private static Profile ReadProfileReference(XElement x, Dictionary<string,Profile> profiles) {
            if (x!=null) {
                string name=(string)x;
                Profile p;
                if (profiles.TryGetValue(name, out p)) {
                    return p;
                }
            }
            return null;
        }



        /// <summary>
        /// Fills loc from a mining or fill location element. Mining locations take their
        /// configuration from the configuration element, so they can end up with any value
        /// ReadLocationConfiguration returns, while fill locations are always Fill. Most fields are
        /// optional and have defaults, but method and constraints are required: ReadMiningMethod
        /// throws when no method is given, and ReadConstraints calls Elements on its argument
        /// directly.
        /// </summary>
        private void ReadLocation(XElement x, LocationDefinition loc, LocationDefinition.LocationTypes storedType) {
            loc.TypeAndConfiguration = storedType == LocationDefinition.LocationTypes.Mining?
                ReadLocationConfiguration(x.Element("configuration")):LocationDefinition.LocationTypeAndConfig.Fill;
            ReadMaterialHolder(x, loc);
            if (x.Element("geologicalsource") != null) {
                loc.GeologicalSource = ReadGeologicalSource(x.Element("geologicalsource"));
            }
            // The geometry source, with the dtmfilepath element passed alongside it, is read only
            // when LocationType reports Mining.
            if (loc.LocationType == LocationDefinition.LocationTypes.Mining) {
                XElement dtmElement = x.Element("dtmfilepath");
                XElement geomSrcElement = x.Element("geometrysource");
                loc.GeometrySource = ReadGeometrySourceElement(geomSrcElement, (string)_Scenario.WorkingDirectory, dtmElement, this);
            }
            // Without a geometry source, DTMObject is set to an empty string even if a dtmobject
            // element exists.
            loc.DTMObject = loc.GeometrySource != null ? (string)x.Element("dtmobject") : string.Empty;
            // The method is read for fill locations too, so they also need a valid method element.
            loc.MiningMethod = ReadMiningMethod(x.Element("method"));
            if (x.Element("collection") != null) {
                loc.Collection = GetMiningLocationsCollection(x.Element("collection"));
            }
            if (x.Element("grouprange") != null) {
                loc.GroupRange = (string)x.Element("grouprange");
            }
            // Direction elements are applied in the order azimuth, dfield, direction, and each one
            // overwrites Direction. With both directiondazimuth and directiondfield present,
            // Direction ends as DField while DirectionNumber still holds the azimuth, and a
            // direction element overrides both.
            if (x.Element("directiondazimuth") != null) {
                loc.DirectionNumber = ReadDecimal(x.Element("directiondazimuth"), 0m);
                loc.Direction = LocationDefinition.Directions.Azimuth;
            }
            if (x.Element("directiondfield") != null) {
                loc.DirectionDField = (string)x.Element("directiondfield");
                loc.Direction = LocationDefinition.Directions.DField;
            }
            if (x.Element("direction") != null) {
                loc.Direction = ReadMiningDirection(x.Element("direction"));
            }
            loc.ConsolidateBlocks = ReadBool(x.Element("consolidateblocks"), false);
            // Each block size defaults to 50 when missing; the bench height is kept as text from
            // blocksizez.
            loc.BlockSizeX = ReadDecimal(x.Element("blocksizex"), 50m);
            loc.BlockSizeY = ReadDecimal(x.Element("blocksizey"), 50m);
            loc.BenchHeight= (string)x.Element("blocksizez");
            // Start and end elevations are kept as text; the position is mapped through
            // ReadBenchElevation.
            if (x.Element("benches") != null) {
                loc.BenchElevation = ReadBenchElevation(x.Element("benches").Element("position"));
                loc.FirstBenchElevation = (string)x.Element("benches").Element("start");
                loc.LastBenchElevation = (string)x.Element("benches").Element("end");
            }

            // When a string geometry source exists, stringposition overrides the bench elevation
            // read from benches. The solids block below applies the same override, so
            // stringposition is ignored only when neither source exists.
            loc.StringGeometrySource = ReadGeometrySourceElement(x.Element("stringgeometrysource"), (string)_Scenario.WorkingDirectory, x.Element("stringfilename"), this);
            if(loc.StringGeometrySource!=null){
                if (x.Element("stringposition") != null) {
                    loc.BenchElevation = ReadBenchElevation(x.Element("stringposition"));
                }
            }

            loc.SolidsGeometrySource = ReadGeometrySourceElement(x.Element("solidsgeometrysource"), (string)_Scenario.WorkingDirectory, x.Element("solidsfilename"), this);
            if(loc.SolidsGeometrySource!=null){
                if (x.Element("stringposition") != null) {
                    loc.BenchElevation = ReadBenchElevation(x.Element("stringposition"));
                }
            }

            // ReadPartialConstraint maps missing or unknown constraint text to Undefined rather
            // than null, so a partialpercentages element turns UsePartialPercentages on. Precision
            // defaults to 3.
            if (x.Element("partialpercentages") != null) {
                var partialConstraint = ReadPartialConstraint(x.Element("partialpercentages").Element("constraint"));
                if (partialConstraint!=null) {
                    loc.UsePartialPercentages = true;
                    loc.PartialConstraint = partialConstraint.Value;
                    loc.PartialPrecision = ReadInt(x.Element("partialpercentages").Element("precision"), 3);

                } else {
                    loc.UsePartialPercentages = false;
                }
            }
            // This ReadDecimal overload returns a nullable value, and a null result becomes 0.
            loc.DelayBeforeActivity = ReadDecimal(x.Element("delaybeforedays")) ?? 0m;
            loc.DelayAfterActivity = ReadDecimal(x.Element("delayafterdays")) ?? 0m;

            // Constraints are appended to loc.Constraints in document order.
            ReadConstraints(x.Element("constraints"), loc.Constraints);
            

            // The upper and lower sources each pair a geometry source element with a DTM element,
            // read the same way as the string and solids sources.
            loc.UpperGeometrySource = ReadGeometrySourceElement(x.Element("uppergeometrysource"),(string)Scenario.WorkingDirectory,x.Element("upperdtm"),this); 
            loc.LowerGeometrySource = ReadGeometrySourceElement(x.Element("lowergeometrysource"), (string)Scenario.WorkingDirectory, x.Element("lowerdtm"), this);

            if (x.Element("startposition") != null) {
                ReadStartPosition(x.Element("startposition"), loc);
               
            }
            // The comments are always read from this block, but the values list inside it is
            // optional.
            if (x.Element("userparametervalues") != null) {
                loc.UserParameters.Comments = ReadString(x.Element("userparametervalues").Element("comments"));
                if (x.Element("userparametervalues").Element("values")!=null) {
                    foreach (var e in x.Element("userparametervalues").Element("values").Elements("value")) {
                        this.ReadLocationUserParameterValue(e, loc);
                        
                    }
                }

            }
            // The checksum and timestamp are read only when a stored status exists, and they are
            // combined into one ModificationSnapshot.
            if (x.Element("lastpreparemodelstatus") != null) {
                loc.LastPrepareModelStatus = this.ReadLastPrepareModelStatus(x.Element("lastpreparemodelstatus"));
                // When no timestamp element exists, the current time is used.
                DateTime t=ReadPrepareModelTimeStamp(x.Element("preparemodeltimestamp"));
                uint crc=ReadPrepareModelTimeChecksum(x.Element("preparemodelchecksum"));
                loc.PrepareModelTimeStamp = new ModificationSnapshot() { ModificationCheckSum = crc, ModifiedUtc = t };
            }
        }

        /// <summary>
        /// A value is stored only when its name is a key in UserDefinedParametersLookup and that
        /// entry is a UserDefinedParameterDefinition; other names are dropped silently. The text is
        /// passed to FormatParameterValue with InvariantCulture.
        /// </summary>
        private void ReadLocationUserParameterValue(XElement x, LocationDefinition loc) {
            string s = ReadString(x.Attribute("name"));
           
            string val = ReadString(x);
            if (this._Scenario.ScheduleDefinition.UserDefinedParametersLookup.ContainsKey(s)) {
                UserDefinedParameterDefinition uDef = this._Scenario.ScheduleDefinition.UserDefinedParametersLookup[s] as UserDefinedParameterDefinition;
                if (uDef != null) {
                    loc.UserParameters[uDef] = LocationParametersBindingList.FormatParameterValue(uDef,loc.UserParameters, val, CultureInfo.InvariantCulture, false);
                }
            }
        }

        /// <summary>
        /// Otherwise XElement's DateTime conversion parses the text, and malformed text throws.
        /// </summary>
        static DateTime ReadPrepareModelTimeStamp(XElement x) {
            return x==null?DateTime.Now:(DateTime) x;
        }

        static uint ReadPrepareModelTimeChecksum(XElement x) {
            return ReadUInt(x);
        }
        /// <summary>
        /// Returns the nested preparemodelstatus element itself, or null when it is absent; its
        /// contents are not parsed here.
        /// </summary>
        private XElement ReadLastPrepareModelStatus(XElement x) {
            return x.Element("preparemodelstatus");
        }

        /// <summary>
        /// Method names are required and must match a keyword exactly or name another method;
        /// any other value, or a missing element, throws.
        /// </summary>
        private LocationDefinition.MiningMethods ReadMiningMethod(XElement x) {
            // After the six fixed keywords, Enum.TryParse with ignoreCase true also accepts enum
            // member names in any case, such as "BenchPolygons" or "SLOPINGFACES", and numeric
            // strings.
            LocationDefinition.MiningMethods method;
            switch ((string)x) {
                case "benches": return LocationDefinition.MiningMethods.Benches;
                case "bench polygons": return LocationDefinition.MiningMethods.BenchPolygons;
                case "polygons": return LocationDefinition.MiningMethods.Polygons;
                case "sloping faces": return LocationDefinition.MiningMethods.SlopingFaces;
                case "solids": return LocationDefinition.MiningMethods.Solids;
                case "whole": return LocationDefinition.MiningMethods.Whole;
                default:
                    if (Enum.TryParse((string)x, true, out method))
                        return method;
                    throw new InvalidDataException("unexpected data");
            }
        }

        /// <summary>
        /// "surface" and "surfacemining" both give SurfaceMining, and likewise both underground
        /// spellings give UndergroundMining. A missing element, or any unlisted text such as
        /// "Surface" with a capital letter, also falls back to SurfaceMining.
        /// </summary>
        private LocationDefinition.LocationTypeAndConfig ReadLocationConfiguration(XElement x) {
            switch ((string)x) {
                case "surface":
                case "surfacemining":
                    return LocationDefinition.LocationTypeAndConfig.SurfaceMining;
                case "underground":
                case "undergroundmining":
                    return LocationDefinition.LocationTypeAndConfig.UndergroundMining;
                case "fill":
                    return LocationDefinition.LocationTypeAndConfig.Fill;
                case "unknown":
                    return LocationDefinition.LocationTypeAndConfig.Unknown;
                default:
                    return LocationDefinition.LocationTypeAndConfig.SurfaceMining;
            }
        }
        /// <summary>
        /// "combined" maps to Roaming, and any unlisted text throws. ReadLocation calls this only
        /// when a direction element exists.
        /// </summary>
        private LocationDefinition.Directions ReadMiningDirection(XElement x) {
            switch ((string)x) {
                case "all": return LocationDefinition.Directions.All;
                case "azimuth": return LocationDefinition.Directions.Azimuth;
                case "dfield": return LocationDefinition.Directions.DField;
                case "east": return LocationDefinition.Directions.East;
                case "none": return LocationDefinition.Directions.None;
                case "north": return LocationDefinition.Directions.North;
                case "combined": return LocationDefinition.Directions.Roaming;
                case "radial": return LocationDefinition.Directions.Radial;
                case "south": return LocationDefinition.Directions.South;
                case "west": return LocationDefinition.Directions.West;
                default:
                    throw new InvalidDataException("unexpected data");
            }
        }

        /// <summary>
        /// Matching is case-sensitive, and missing or unknown text gives Middle.
        /// </summary>
        private LocationDefinition.BenchElevations ReadBenchElevation(XElement x) {
            switch ((string)x) {
                case "bottom": return LocationDefinition.BenchElevations.Bottom;
                case "middle": return LocationDefinition.BenchElevations.Middle;
                case "top": return LocationDefinition.BenchElevations.Top;
                default:
                    return LocationDefinition.BenchElevations.Middle;
            }
        }

        /// <summary>
        /// Unknown or missing text returns Undefined, the same as "undefined", so this switch never
        /// returns null.
        /// </summary>
        private LocationDefinition.PartialConstraintType? ReadPartialConstraint(XElement x) {
            switch ((string)x) {
                case "constraint1": return LocationDefinition.PartialConstraintType.Constraint1;
                case "constraint2": return LocationDefinition.PartialConstraintType.Constraint2;
                case "constraint3": return LocationDefinition.PartialConstraintType.Constraint3;
                case "constraint4": return LocationDefinition.PartialConstraintType.Constraint4;
                case "constraint5": return LocationDefinition.PartialConstraintType.Constraint5;
                case "constraint6": return LocationDefinition.PartialConstraintType.Constraint6;
                case "polygon": return LocationDefinition.PartialConstraintType.Polygon;
                case "solid": return LocationDefinition.PartialConstraintType.Solid;
                case "undefined": return LocationDefinition.PartialConstraintType.Undefined;
                default:
                    return LocationDefinition.PartialConstraintType.Undefined;
            }
        }

        /// <summary>
        /// Each recognised child adds one ConstraintReference in document order, and unknown names
        /// are skipped. The element must exist, because Elements is called on x directly.
        /// </summary>
        private void ReadConstraints(XElement x, IList<ConstraintReference> constraints) {

            foreach (var e in x.Elements()) {
                if (e.Name == "dtm") {
                    constraints.Add(ReadConstraintDTM(e));
                }
                if (e.Name == "grid") {
                    constraints.Add(ReadConstraintGrid(e));
                }
                if (e.Name == "solid") {
                    constraints.Add(ReadConstraintSolid(e));
                }
                if (e.Name == "string") {
                    constraints.Add(ReadConstraintString(e));
                }
                if (e.Name == "xplane") {
                    constraints.Add(ReadConstraintXPlane(e));
                }
                if (e.Name == "yplane") {
                    constraints.Add(ReadConstraintYPlane(e));
                }
                if (e.Name == "zplane") {
                    constraints.Add(ReadConstraintZPlane(e));
                }
                if (e.Name == "plane") {
                    constraints.Add(ReadConstraintPlane(e));
                }
                if (e.Name == "block") {
                    constraints.Add(ReadConstraintBlock(e));
                }
                if (e.Name == "constraintfile") {
                    constraints.Add(ReadConstraintFile(e));
                }
            }
        }
        /// <summary>
        /// The comparison value is kept as text rather than parsed as a number, and the operator is
        /// mapped by ReadBlockConstraintOperator.
        /// </summary>
        private ConstraintReference ReadConstraintBlock(XElement x) {
            return new ConstraintReference(new BlockConstraint() {
                AttributeName = ReadString(x.Element("attributename")),
                Operator = ReadBlockConstraintOperator(x.Element("operator")),
                Value = ReadString(x.Element("value"))
            });
        }

    }
}
