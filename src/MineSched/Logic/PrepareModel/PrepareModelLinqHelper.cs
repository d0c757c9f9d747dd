/*
 * Builds an XML snapshot of every schedule setting that affects model preparation, either for one
 * mining or fill location or for the underground development design. The two public extension
 * methods wrap a tree assembled by private builders. The location tree joins mining method
 * attributes, constraints, the geological model, material classes, qualities and cutoffs. The
 * development tree joins the models the design references, profiles, parameter rules and partial
 * settings. File references are written by name and, where asked, with write time and checksum, so
 * edits on disk change the snapshot. Absent data becomes null or an empty array, which LINQ to XML
 * drops, and unknown model or constraint types throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using MineSched.Model;
using MineSched.Model.Constraints;
using MineSched.Model.GeoData;
using MineSched.Util.Shared.Geometry;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.Development;
using MineSched.Model.Development;

namespace MineSched.Logic.PrepareModel
{
    /// <summary>
    /// Holds no state of its own, so each call rebuilds the whole tree from the current schedule
    /// and the files on disk. Building a snapshot has side effects, because Gems geometry stamps
    /// are refreshed and file states are read along the way.
    /// </summary>
    public static class PrepareModelLinqHelper
    {
        /// <summary>
        /// Builds the snapshot root for one mining or fill location; two snapshots that compare
        /// equal mean the prepared model is still valid.
        /// </summary>
        public static XElement GetPrepareModelStatus(this ScheduleDefinition scheduleDef, LocationDefinition location)
        {
            // The root name is the same as in the development snapshot. Only the child element
            // (Location, FillLocation or DevelopmentSetup) tells the two kinds apart.
            return new XElement("preparemodelstatus",
                GetLocationInfo(scheduleDef, location));
        }

        /// <summary>
        /// Builds the snapshot root for the underground development design instead of a single
        /// location.
        /// </summary>
        public static XElement GetPrepareModelStatusDevelopment(this ScheduleDefinition scheduleDef)
        {
            // Unlike the location snapshot, this one takes no location, so one design snapshot
            // covers all development at once.
            return new XElement("preparemodelstatus",
                GetLDevelopmentInfo(scheduleDef));
        }

        /// <summary>
        /// PartialAttribute and PartialSGAttribute are emitted only when the schedule uses partial
        /// attributes. Otherwise the conditional yields null, which LINQ to XML skips, so turning
        /// UsesPartialAttributes on or off alters every Class element.
        /// </summary>
        private static XElement GetMaterialClassSettings(ScheduleDefinition scheduleDef)
        {
            // Classes are sorted by code so that reordering them in the schedule does not change
            // the snapshot and does not force a new preparation.
            return new XElement("MaterialClasses",
                scheduleDef.MaterialClasses
                    .OrderBy(m => m.Code)
                    .Select(m => new XElement("Class",
                    new XElement("Code", m.Code),
                    new XElement("ModelValue", m.ModelValue),
                    scheduleDef.UsesPartialAttributes
                        ? new XElement("PartialAttribute", m.PartialAttribute)
                        : null,
                    scheduleDef.UsesPartialAttributes
                        ? new XElement("PartialSGAttribute", m.PartialSGAttribute)
                        : null,
                    new XElement("CalculateGrades", m.CalculateGrades))));
        }

        /// <summary>
        /// Reporting details such as ReportBy and DecimalPlaces are part of the snapshot, so
        /// changing them also marks prepared models as stale.
        /// </summary>
        private static XElement GetMaterialQualitiesSettings(ScheduleDefinition scheduleDef)
        {
            // Sorted by code for the same reason as material classes: order in the list must not
            // affect the comparison.
            return new XElement("MaterialQualities",
                scheduleDef.MaterialQualityDefinitions
                    .OrderBy(q => q.Code)
                    .Select(q => new XElement("Quality",
                        new XElement("Code", q.Code),
                        new XElement("WeightBy", q.WeightBy),
                        new XElement("ReportBy", q.ReportBy),
                        new XElement("DecimalPlaces", q.DecimalPlaces))));
        }

        /// <summary>
        /// Only qualities that map to an attribute of the given source are listed. The rest of the
        /// quality list is covered by GetMaterialQualitiesSettings.
        /// </summary>
        private static XElement GetMappedQualitiesSettings(ScheduleDefinition scheduleDef, GeologicalModelSource geo)
        {
            // Returns null for a missing source; LINQ to XML skips null content, so the caller's
            // MappedQualities element is left empty.
            if (geo != null)
            {
                // ContainsKey is checked before the indexer, so qualities with no entry for this
                // source are skipped instead of throwing. Null mappings are skipped as well.
                // Qualities keep their list order here, because no sort is applied.
                return new XElement("MappedAttributes",
                    scheduleDef.MaterialQualityDefinitions.Where(q => q.ModelAttributes.ContainsKey(geo) && q.ModelAttributes[geo] != null)
                        .Select(q => new XElement("Mapping",
                                                  new XAttribute("QualityCode", q.Code),
                                                  new XAttribute("ModelAttribute", q.ModelAttributes[geo]))));
            }
            return null;
        }

        /// <summary>
        /// Dispatches on the runtime type of the source, and each type writes a differently named
        /// root element, so switching model type always changes the snapshot. Block and string
        /// models record their file through GetModelFileInfo, which gives the name only. Grid seam
        /// sequence files and CSV files go through the stamped overloads.
        /// </summary>
        private static XElement GetModelInfo(ScheduleDefinition scheduleDef, GeologicalModelSource geo)
        {
            // With no geological source an empty Model element is written so the snapshot still
            // has a stable shape.
            if (geo == null)
            {
                return new XElement("Model");
            }
            else if (geo is BlockModelSource)
            {
                var geoBlockModel = geo as BlockModelSource;

                // The Density element carries a type attribute of "constant" or "attribute". For a
                // constant, the text is the value, or an empty string when none is set. For an
                // attribute, the text is the attribute name. For example, a constant of 2.7 gives
                // type="constant" with text 2.7.
                return new XElement("BlockModel",
                    new XElement("Name", geoBlockModel.Name),
                    new XElement("File", GetModelFileInfo(scheduleDef, geoBlockModel.Model)),
                    new XElement("MaterialAttribute", geoBlockModel.MaterialAttribute),
                    new XElement("Density",
                                 new XAttribute("type", (geoBlockModel.DensityType == BlockModelSource.DensityTypeEnum.DensityValue) ? "constant" : "attribute"),
                                 geoBlockModel.DensityType == BlockModelSource.DensityTypeEnum.DensityValue ? (geoBlockModel.Density.HasValue ? geoBlockModel.Density.Value.ToString() : string.Empty) : geoBlockModel.DensityAttribute),
                    new XElement("VolumeAdjustment", geoBlockModel.VolumeAdjustmentAttribute),
                    new XElement("MappedQualities", GetMappedQualitiesSettings(scheduleDef, geoBlockModel)));
            }
            else if (geo is StringCentroidModelSource)
            {
                var geoCentroidModel = geo as StringCentroidModelSource;

                // String centroid models have no density setting. Mass and volume come from their
                // D fields, and those field names are what the snapshot records.
                return new XElement("StringCentroidModel",
                    new XElement("Name", geoCentroidModel.Name),
                    new XElement("File", GetModelFileInfo(scheduleDef, geoCentroidModel.Model)),
                    new XElement("MaterialDField", geoCentroidModel.MaterialDField),
                    new XElement("VolumeDField", geoCentroidModel.VolumeDField),
                    new XElement("MassDField", geoCentroidModel.MassDField),
                    new XElement("VolumeAdjustment", geoCentroidModel.VolumeAdjustmentDField),
                    new XElement("MappedQualities", GetMappedQualitiesSettings(scheduleDef, geoCentroidModel)));
            }
            else if (geo is StringPolygonModelSource)
            {
                var geoPolygonModel = geo as StringPolygonModelSource;

                XElement densityElement = null;
                // Only DensityDField selects the field branch; every other density type falls
                // through to the constant branch.
                if (geoPolygonModel.DensityType == StringPolygonModelSource.DensityTypeEnum.DensityDField)
                {
                    densityElement = new XElement("DensityDField", geoPolygonModel.DensityDField);
                }
                else
                {
                    // Density.Value is read without a check, so a constant density type requires a
                    // value to be set.
                    densityElement = new XElement("DensityConstant", geoPolygonModel.Density.Value);
                }

                return new XElement("StringPolygonModel",
                    new XElement("Name", geoPolygonModel.Name),
                    new XElement("File", GetModelFileInfo(scheduleDef, geoPolygonModel.Model)),
                    new XElement("MaterialDField", geoPolygonModel.MaterialDField),
                    densityElement,
                    new XElement("HeightDField", geoPolygonModel.HeightDField),
                    new XElement("VolumeAdjustmentDField", geoPolygonModel.VolumeAdjustmentDField),
                    new XElement("MappedQualities", GetMappedQualitiesSettings(scheduleDef, geoPolygonModel)));
            }
            else if (geo is GridModelSource)
            {
                var geogridModel = geo as GridModelSource;

                // With no grid model the file info and folders fall back to empty values rather
                // than throwing.
                object[] seamSequenceFileCloneTab = geogridModel.Model != null
                                                        ? GetFileInfo(scheduleDef, geogridModel.Model.SeamSequenceFile)
                                                        : new object[] { };
                // The folders are written as absolute paths resolved against the working
                // directory. Unlike the relative file names elsewhere, they change when the
                // project folder moves.
                string seamGridFolderModel = geogridModel.Model != null
                                                 ? geogridModel.Model.SeamGridFolder.GetAbsolutePath(scheduleDef.WorkingDirectory)
                                                 : "";
                string qualityGridFolderModel = geogridModel.Model != null
                                                    ? geogridModel.Model.QualityGridFolder.GetAbsolutePath(scheduleDef.WorkingDirectory)
                                                    : "";

                XElement densitySufixElement = null;
                // Any density type other than Variable or Constant leaves the element null, so
                // nothing is written inside DensitySuffix.
                if(geogridModel.DensityType == GridModelSource.DensityTypeEnum.DensityGrid)
                {
                    // A density grid records only its suffix, not the stamps of the grid files
                    // that use it.
                    densitySufixElement = new XElement("DensitySuffix", geogridModel.DensityGridSuffix);
                }
                else if (geogridModel.DensityType ==
                    GridModelSource.DensityTypeEnum.ConstantDensity)
                {
                    densitySufixElement = new XElement("DensityConstant", geogridModel.Density);

                }
                // densitySufixElement is itself nested inside a DensitySuffix element. A constant
                // density therefore appears as DensityConstant within DensitySuffix, and a null
                // value leaves DensitySuffix empty.
                return new XElement("GridModel",
                    new XElement("Name", geogridModel.Name),
                    new XElement("SeamSequenceFile", seamSequenceFileCloneTab),
                    new XElement("SeamGridFolder", seamGridFolderModel),
                    new XElement("QualityGridFolder", qualityGridFolderModel),
                    new XElement("BOW", geogridModel.BaseWeatheringGridName),
                    new XElement("DensitySuffix", densitySufixElement),
                    new XElement("MappedQualities", GetMappedQualitiesSettings(scheduleDef, geogridModel)));
            }
            else if (geo is CSVModelSource)
            {
                var geoCSVModel = geo as CSVModelSource;

                // The CSV file is recorded with time stamp and checksum, unlike block and string
                // model files.
                object[] csvFileName = geoCSVModel.Model != null
                    ? GetFileInfo(scheduleDef, geoCSVModel.Model.File)
                    : new object[0];

                // Every column mapping and the HeaderRow setting are recorded, so changing which
                // column feeds a value changes the snapshot even when the CSV file is unchanged.
                return new XElement("CSVModel",
                    new XElement("Name", geoCSVModel.Name),
                    new XElement("CSVFileName", csvFileName),
                    new XElement("MaterialClassColumnName", geoCSVModel.MaterialColumn),
                    new XElement("MassColumnName", geoCSVModel.MassColumn),
                    new XElement("VolumeColumnName", geoCSVModel.VolumeColumn),
                    new XElement("VolumeColumnName", geoCSVModel.VolumeColumn),
                    new XElement("XColumnName", geoCSVModel.XColumn),
                    new XElement("YColumnName", geoCSVModel.YColumn),
                    new XElement("ZColumnName", geoCSVModel.ZColumn),
                    new XElement("VolumeAdjustmentColumnName", geoCSVModel.VolumeAdjustmentColumn),
                    new XElement("HeaderRow", geoCSVModel.HeaderRow),
                    new XElement("MappedQualities", GetMappedQualitiesSettings(scheduleDef, geoCSVModel)));
            }
            else
            {
                // Every geological source type must be handled here; an unlisted type stops
                // preparation instead of producing an incomplete snapshot.
                throw new Exception("Unknown geological model type, cannot run Prepare Model.");
            }
        }

        /// <summary>
        /// A null model reference yields an empty array, which produces an empty File element
        /// instead of an exception.
        /// </summary>
        private static object[] GetModelFileInfo(ScheduleDefinition schedule, SimpleModelReference simpleModelReference)
        {
            if (simpleModelReference == null)
            {
                return new object[] { };
            }
            // Model files are recorded by name only, with no time stamp or checksum, so editing a
            // model file in place does not change this part of the snapshot.
            return GetFileInfo(schedule, simpleModelReference.GeometrySource.AbsoluteAddress, false);
        }

        /// <summary>
        /// Gems sources write a Filename plus a CheckSum from the refreshed stamp, with no Datetime
        /// element. Other sources delegate to the FileReference overload through their relative
        /// address. A null source matches neither branch and returns an empty array.
        /// </summary>
        private static object[] GetFileInfo(ScheduleDefinition schedule, IGeometrySource geometrySource)
        {
            List<XElement> element = new List<XElement>();
            if (geometrySource is GemsGeometrySource)
            {
                // The stamp is refreshed before it is read so that the checksum reflects the
                // current state of the source, not a value cached earlier.
                geometrySource.RefreshModificationStamp();
                // The source object is passed as element content, so LINQ to XML writes its
                // ToString text as the file name.
                element.Add(new XElement("Filename", geometrySource));
                // The D format writes the checksum as a plain decimal integer, so equal checksums
                // always give equal text and the snapshots compare cleanly.
                element.Add(new XElement("CheckSum", string.Format("{0:D}",geometrySource.Modifiedstamp.ModificationCheckSum)));
            }
            else
            {
                if (geometrySource != null)
                {
                    // Non-Gems sources fall back to the file path overload, which also writes the
                    // time stamp and checksum for that file.
                    element.AddRange(GetFileInfo(schedule, geometrySource.RelativeAddress).Cast<XElement>());
                }
            }
            // Returned as object[] so callers can pass the result straight in as element content;
            // an empty array leaves the enclosing element empty.
            return element.ToArray();
        }

        /// <summary>
        /// A null reference or FileReference.Empty returns an empty array. With returnFileStamp set
        /// to false, only Filename is written, which is how the block, string and profile callers
        /// skip stamps.
        /// </summary>
        private static object[] GetFileInfo(ScheduleDefinition schedule, FileReference fileReference, bool returnFileStamp = true)
        {
            List<XElement> element = new List<XElement>();
            if (fileReference != null && !fileReference.Equals(FileReference.Empty))
            {
                // The absolute path is used only to read the file state; the snapshot itself
                // stores the relative form.
                string file = fileReference.GetAbsolutePath(schedule.WorkingDirectory);
                // The same working directory is passed as both arguments, so the stored name is
                // relative to it; moving the project folder alone does not change the snapshot.
                string relativeFile = (string)fileReference.GetRelativeTo(schedule.WorkingDirectory, schedule.WorkingDirectory);
                element.Add(new XElement("Filename", relativeFile));
                if (returnFileStamp)
                {
                    // Write time and checksum are both recorded so that an edit to the file on
                    // disk alters the snapshot and forces the model to be prepared again.
                    FileState fileState = FileState.Get(file);
                    element.Add(new XElement("Datetime", fileState.WriteTimeStamp.ModifiedUtc));
                    element.Add(new XElement("CheckSum", string.Format("{0:D}",fileState.WriteTimeStamp.ModificationCheckSum)));
                }
            }
            return element.ToArray();
        }

        /// <summary>
        /// Profiles keep their design order, unlike material classes, so reordering profiles in the
        /// design does change the snapshot.
        /// </summary>
        private static XElement GetDevelopmentProfilesSettings(ScheduleDefinition schedule)
        {
            return new XElement("Profiles", schedule.DevelopmentSetup.Design.Profiles.Select(p => new XElement("Profile", GetDevelopmentProfile(schedule, p))));
        }

        /// <summary>
        /// Returns a mixed list of elements and attributes that becomes the content of one Profile
        /// element.
        /// </summary>
        private static object[] GetDevelopmentProfile(ScheduleDefinition schedule, Profile profile)
        {
            // The list holds objects so XAttribute and XElement items can be mixed. When passed as
            // content, attributes land on the Profile element and elements become its children.
            var results = new List<object>();

            results.Add(new XElement("Name", profile.Name));

            // Rectangle and circle profiles write the same Width and Height fields. They differ
            // only in the Type text, so switching between them with equal sizes still changes the
            // snapshot.
            if (profile.Type == ProfileType.Rectangle)
            {
                results.Add(new XElement("Type", "rectangle"));
                results.Add(new XElement("Width", profile.Width));
                results.Add(new XElement("Height", profile.Height));
            }
            else if (profile.Type == ProfileType.Circle)
            {
                results.Add(new XElement("Type", "Circle"));
                results.Add(new XElement("Width", profile.Width));
                results.Add(new XElement("Height", profile.Height));
            }
            else
            {
                // File profiles record their type as an attribute, unlike the rectangle and circle
                // types which use an element.
                results.Add(new XAttribute("Type", "file"));
                // The file is recorded by name only, with stamps off. Its checksum is then taken
                // from the profile's geometry source in the separate CheckSum element.
                results.Add(new XElement("File", GetFileInfo(schedule, profile.GeometrySource != null ? profile.GeometrySource.RelativeAddress : string.Empty, false)));
                // A missing geometry source records a checksum of zero.
                results.Add(new XElement("CheckSum", (uint)(profile.GeometrySource != null ? profile.GeometrySource.Modifiedstamp.ModificationCheckSum : 0)));
            }

            // Minimum and maximum heights are written only when a grid or string polygon model
            // exists, so they are ignored for other model types.
            var any3dModels = schedule.GeologicalModels.Any(m => m is GridModelSource || m is StringPolygonModelSource);
            if (any3dModels)
            {
                results.Add(new XElement("MinHeight", profile.MinHeight));
                results.Add(new XElement("MaxHeight", profile.MaxHeight));
            }

            // The name always comes first, then the type details, then the optional height range,
            // so the child order is fixed for a given profile type.
            return results.ToArray();
        }

        /// <summary>
        /// Each row records its heading, model and profile by name, with an empty string when
        /// unset. Renaming a referenced model or profile therefore changes the snapshot. Rows keep
        /// their list order.
        /// </summary>
        private static XElement GetInitialParameterRulesSettings(ScheduleDefinition schedule)
        {
            return new XElement("InitialParameters",
                schedule.DevelopmentSetup.Design.InitialParameters.ToArray().Select(row => new XElement("InitialParameter",
                    new XElement("Heading", row.Heading != null ? row.Heading.Name : string.Empty),
                    new XElement("Model", row.Model != null ? row.Model.Name : string.Empty),
                    new XElement("Density", row.Density),
                    new XElement("Profile", row.Profile != null ? row.Profile.Name : string.Empty)
                    )));
        }

        /// <summary>
        /// The same naming rules apply as for initial parameters, plus LengthAlong. Moving the
        /// point where a parameter changes along a heading alters the snapshot.
        /// </summary>
        private static XElement GetChangingParameterRulesSettings(ScheduleDefinition schedule)
        {
            return new XElement("ChangingParameters",
                schedule.DevelopmentSetup.Design.Parameters.ToArray().Select(row => new XElement("ChangingParameter",
                    new XElement("Heading", row.Heading != null ? row.Heading.Name : string.Empty),
                    new XElement("LengthAlong", row.LengthAlong),
                    new XElement("Model", row.Model != null ? row.Model.Name : string.Empty),
                    new XElement("Density", row.Density),
                    new XElement("Profile", row.Profile != null ? row.Profile.Name : string.Empty)
                    )));
        }

        /// <summary>
        /// Both settings are written even when partials are off, so changing the precision alone
        /// still changes the snapshot.
        /// </summary>
        private static XElement GetDevelopmentPartialsSettings(ScheduleDefinition schedule)
        {
            return new XElement("PartialParameters",
                new XElement("UsePartials", schedule.DevelopmentSetup.UsePartialPercentages),
                new XElement("Precision", schedule.DevelopmentSetup.PartialPercentagesPrecision)
                );
        }

        /// <summary>
        /// Material classes and qualities are the schedule-wide lists, not per location. Any change
        /// to them therefore alters the snapshot of every location.
        /// </summary>
        private static XElement GetLocationInfo(ScheduleDefinition scheduleDef, LocationDefinition location)
        {
            // The root element name separates mining locations from fill locations, so switching
            // the type always changes the snapshot.
            return new XElement(location.LocationType == LocationDefinition.LocationTypes.Mining ? "Location" : "FillLocation",
                                new XElement("Name", location.Name),
                                GetMiningMethodInfo(scheduleDef, location),
                                GetLocationConstraintInfo(scheduleDef, location),
                                GetModelInfo(scheduleDef, location.GeologicalSource),
                                GetMaterialClassSettings(scheduleDef),
                                GetMaterialQualitiesSettings(scheduleDef),
                                GetMaterialCutoffsInfo(scheduleDef, location));
        }

        /// <summary>
        /// Items are collected in a list so the DevelopmentSetup element can be built once, whether
        /// or not a design exists.
        /// </summary>
        private static XElement GetLDevelopmentInfo(ScheduleDefinition scheduleDef)
        {
            var xmlItems = new List<object>();

            // With no schedule or no design, an empty DevelopmentSetup element is returned.
            if (scheduleDef != null && scheduleDef.DevelopmentSetup.Design != null)
            {
                // Only models referenced by the design are included, so changing an unused model
                // does not mark the design as stale.
                var models = scheduleDef.GetModelsReferencedInDesign();
                // The design file is identified only by its relative address, with no time stamp
                // or checksum. A null address gives an empty Design element.
                xmlItems.Add(new XElement("Design", scheduleDef.DevelopmentSetup.Design != null && scheduleDef.DevelopmentSetup.Design.GeometrySource != null ? scheduleDef.DevelopmentSetup.Design.GeometrySource.RelativeAddress : null));

                // Each referenced model passes through GetModelInfo, so an unsupported model type
                // in the design throws here as it does for locations.
                xmlItems.Add(new XElement("Models", models.Select(m => GetModelInfo(scheduleDef, m))));
                xmlItems.Add(GetMaterialClassSettings(scheduleDef));
                xmlItems.Add(GetMaterialQualitiesSettings(scheduleDef));
                xmlItems.Add(GetDevelopmentProfilesSettings(scheduleDef));
                xmlItems.Add(GetInitialParameterRulesSettings(scheduleDef));
                xmlItems.Add(GetChangingParameterRulesSettings(scheduleDef));
                xmlItems.Add(GetDevelopmentPartialsSettings(scheduleDef));
            }

            return new XElement("DevelopmentSetup",
                                xmlItems);
        }

        /// <summary>
        /// LocationHelper decides which scheduling attributes matter for this location's mining
        /// method. This method turns that decision into the list of elements written under
        /// MiningMethodology.
        /// </summary>
        private static XElement GetMiningMethodInfo(ScheduleDefinition scheduleDef, LocationDefinition location)
        {
            // possibilities maps each attribute to a flag. Every key flagged true must also be a
            // key of possibleElements below, or the final lookup throws KeyNotFoundException. The
            // output order follows possibilities, not the dictionary.
            var possibilities = LocationHelper.GetLocationAttributesAffectingPrepareModel(location);

            // All candidate elements are built up front, including file lookups for string and
            // solids files, even for attributes that end up filtered out.
            var possibleElements = new Dictionary<LocationHelper.LocationSchedulingAttributes, XElement>()
                                       {
                                           {
                                               LocationHelper.LocationSchedulingAttributes.BenchPosition,
                                               new XElement("BenchPosition",
                                                            location.BenchElevation)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.FirstBenchElevation,
                                               new XElement("FirstBenchElevation",
                                                            location.FirstBenchElevation)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.LastBenchElevation,
                                               new XElement("LastBenchElevation",
                                                            location.LastBenchElevation)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.BenchHeight,
                                               new XElement("BenchHeight",
                                                            location.BenchHeight)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.StringFilename,
                                               new XElement("StringFilename",
                                                            GetFileInfo(scheduleDef,
                                                                        location.StringGeometrySource != null ? location.StringGeometrySource.RelativeAddress : string.Empty))
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.StringRange,
                                               new XElement("StringRange",
                                                            location.GroupRange)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.SolidsFilename,
                                               new XElement("SolidsFilename",
                                                            GetFileInfo(scheduleDef,
                                                                        location.SolidsGeometrySource != null ? location.SolidsGeometrySource.RelativeAddress : string.Empty))
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.GroupRange,
                                               new XElement("GroupRange",
                                                            location.GroupRange)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.StringPosition,
                                               new XElement("StringPosition",
                                                            location.BenchElevation)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.Direction,
                                               new XElement("Direction",
                                                            location.Direction)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.DirectionNumber,
                                               new XElement("DirectionNumber",
                                                            location.DirectionNumber)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.DirectionDField,
                                               new XElement("DirectionDField",
                                                            location.DirectionDField)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.StartPosition,
                                               new XElement("StartPosition",
                                                            location.StartPosition)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.StartPositionStringNumber,
                                               new XElement("StartPositionStringNumber",
                                                            location.StartPositionStringNumber)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.StartPositionX,
                                               new XElement("StartPositionX",
                                                            location.StartPositionX)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.StartPositionY,
                                               new XElement("StartPositionY",
                                                            location.StartPositionY)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.StartPositionStringFile,
                                               new XElement("StartPositionStringFile",
                                                            location.StartPositionFile)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.StartPositionCSVFile,
                                               new XElement("StartPositionCSVFile",
                                                            location.StartPositionFile)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.AllowConsolidateBlocks,
                                               new XElement("AllowConsolidateBlocks",
                                                            location.ConsolidateBlocksConsideringMiningDirection)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.ConsolidateBlocksBenchStringFile,
                                               new XElement("ConsolidateBlocksBenchStringFile",
                                                            GetFileInfo(scheduleDef,
                                                                        location.StringGeometrySource != null ? location.StringGeometrySource.RelativeAddress : string.Empty))
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.BlockSizeX,
                                               new XElement("BlockSizeX",
                                                            location.BlockSizeX)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.BlockSizeY,
                                               new XElement("BlockSizeY",
                                                            location.BlockSizeY)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.BlockSizeZ,
                                               new XElement("BlockSizeZ",
                                                            location.BenchHeight)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.AllowPartialPercentages,
                                               new XElement("UsePartialPercentages",
                                                            location.UsePartialPercentages)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.PartialConstraint,
                                               new XElement("PartialConstraint",
                                                            location.PartialConstraint)
                                               },
                                           {
                                               LocationHelper.LocationSchedulingAttributes.PartialPrecision,
                                               new XElement("PartialPrecision",
                                                            location.PartialPrecision)
                                               },
                                       };

            // Only attributes flagged true for this location are written, so changing a setting
            // the mining method ignores does not mark the model as stale.
            return new XElement("MiningMethodology",
                                new XElement("MiningMethod", location.MiningMethod),
                                possibilities.Where(pair => pair.Value).Select(pair => possibleElements[pair.Key]).ToArray());
        }

        /// <summary>
        /// Constraints are written in the location's own order, so reordering them changes the
        /// snapshot.
        /// </summary>
        private static XElement GetLocationConstraintInfo(ScheduleDefinition scheduleDef,
                                                          LocationDefinition location)
        {
            // Every constraint reference must resolve to one of the types handled in
            // GetConstraintInfo, or snapshot creation throws.
            return new XElement("Constraints",
                                location.Constraints.Select(c => GetConstraintInfo(scheduleDef, c)));
        }

        /// <summary>
        /// PlaneConstraint is tested after the X, Y and Z plane types, so if those derive from it
        /// they still reach their own specific branch.
        /// </summary>
        private static XElement GetConstraintInfo(ScheduleDefinition scheduleDef, ConstraintReference constraint)
        {
            // Dispatch uses the wrapped Constraint, not the reference, so only the constraint's
            // own settings reach the snapshot.
            var c = constraint.Constraint;

            // The first matching branch wins, which is why more specific types must be tested
            // before any base type they derive from.
            if (c is BlockConstraint)
            {
                return GetConstraintBlockInfo(scheduleDef, (BlockConstraint) c);
            }
            else if (c is DTMConstraint)
            {
                return GetConstraintDTMInfo(scheduleDef, (DTMConstraint) c);
            }
            else if (c is GridConstraint)
            {
                return GetConstraintGridInfo(scheduleDef, (GridConstraint) c);
            }
            else if (c is SolidConstraint)
            {
                return GetConstraintSolidInfo(scheduleDef, (SolidConstraint) c);
            }
            else if (c is StringConstraint)
            {
                return GetConstraintStringInfo(scheduleDef, (StringConstraint) c);
            }
            else if (c is XPlaneConstraint)
            {
                return GetConstraintXPlaneInfo((XPlaneConstraint) c);
            }
            else if (c is YPlaneConstraint)
            {
                return GetConstraintYPlaneInfo((YPlaneConstraint) c);
            }
            else if (c is ZPlaneConstraint)
            {
                return GetConstraintZPlaneInfo((ZPlaneConstraint) c);
            }
            else if (c is PlaneConstraint)
            {
                return GetConstraintPlaneInfo((PlaneConstraint) c);
            }
            else if (c is ConstraintFileConstraint)
            {
                return GetConstraintFileConstraintInfo(scheduleDef, (ConstraintFileConstraint) c);
            }
            else
            {
                // Every constraint type must have a branch here; an unknown type stops snapshot
                // creation.
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The operator is written as a fixed name rather than the enum value, so the text depends
        /// only on the mapping in GetBlockConstraintOperator.
        /// </summary>
        private static XElement GetConstraintBlockInfo(ScheduleDefinition scheduleDef, BlockConstraint c)
        {
            return new XElement("BlockConstraint",
                                new XElement("AttributeName", c.AttributeName),
                                new XElement("Operator",
                                             GetBlockConstraintOperator(c)),
                                new XElement("Value", c.Value));
        }

        /// <summary>
        /// Any operator not matched above, including a new one, is written as NotEqual.
        /// </summary>
        private static string GetBlockConstraintOperator(BlockConstraint c)
        {
            switch (c.Operator)
            {
                case BlockConstraint.Operators.Equal:
                    return "Equal";
                case BlockConstraint.Operators.Greater:
                    return "Greater";
                case BlockConstraint.Operators.GreaterOrEqual:
                    return "GreaterOrEqual";
                case BlockConstraint.Operators.Less:
                    return "Less";
                case BlockConstraint.Operators.LessOrEqual:
                    return "LessOrEqual";
                default:
                    return "NotEqual";
            }
        }

        /// <summary>
        /// The DTM file goes through the geometry source overload. A Gems source therefore gives a
        /// name and checksum, while other sources also get a write time.
        /// </summary>
        private static XElement GetConstraintDTMInfo(ScheduleDefinition scheduleDef, DTMConstraint c)
        {
            return new XElement("DTMConstraint",
                                new XElement("Above", c.Above),
                                new XElement("DTMFilename", GetFileInfo(scheduleDef, c.GeometrySource)),
                                new XElement("ObjectNumber", c.ObjectNumber),
                                new XElement("TrisolationNumber", c.TrisolationNumber));
        }

        /// <summary>
        /// Grid constraint files use the FileReference overload with stamps, so editing the grid
        /// file on disk changes the snapshot.
        /// </summary>
        private static XElement GetConstraintGridInfo(ScheduleDefinition scheduleDef, GridConstraint c)
        {
            return new XElement("GridConstraint",
                                new XElement("Above", c.Above),
                                new XElement("GridFilename", GetFileInfo(scheduleDef, c.Filename)));
        }


        /// <summary>
        /// The object and trisolation ranges are recorded next to the file, so selecting different
        /// parts of the same solid also changes the snapshot.
        /// </summary>
        private static XElement GetConstraintSolidInfo(ScheduleDefinition scheduleDef, SolidConstraint c)
        {
            return new XElement("SolidConstraint",
                                new XElement("Inside", c.Inside),
                                new XElement("SolidFilename", GetFileInfo(scheduleDef, c.GeometrySource)),
                                new XElement("ObjectRange", c.ObjectRange),
                                new XElement("TrisolationRange", c.TrisolationRange));
        }

        /// <summary>
        /// Both bounds and the extend direction are recorded, as well as the string and segment
        /// ranges, since all of them shape the constrained region.
        /// </summary>
        private static XElement GetConstraintStringInfo(ScheduleDefinition scheduleDef, StringConstraint c)
        {
            return new XElement("StringConstraint",
                                new XElement("Inside", c.Inside),
                                new XElement("StringFilename", GetFileInfo(scheduleDef, c.GeometrySource)),
                                new XElement("ExtendDirection", c.ExtendDirection),
                                new XElement("StringRange", c.StringRange),
                                new XElement("SegmentRange", c.SegmentRange),
                                new XElement("UpperBound", c.UpperBound),
                                new XElement("LowerBound", c.LowerBound));
        }

        /// <summary>
        /// Each axis-aligned plane constraint writes only the side flag and one coordinate value.
        /// </summary>
        private static XElement GetConstraintXPlaneInfo(XPlaneConstraint c)
        {
            return new XElement("XPlaneConstraint",
                                new XElement("Above", c.Above),
                                new XElement("Value", c.Value));
        }

        /// <summary>
        /// This has the same shape as the X plane constraint. The element name is the only thing
        /// that separates the two axes.
        /// </summary>
        private static XElement GetConstraintYPlaneInfo(YPlaneConstraint c)
        {
            return new XElement("YPlaneConstraint",
                                new XElement("Above", c.Above),
                                new XElement("Value", c.Value));
        }

        /// <summary>
        /// This has the same shape as the other axis planes, with its own element name for the Z
        /// axis.
        /// </summary>
        private static XElement GetConstraintZPlaneInfo(ZPlaneConstraint c)
        {
            return new XElement("ZPlaneConstraint",
                                new XElement("Above", c.Above),
                                new XElement("Value", c.Value));
        }

        /// <summary>
        /// A general plane stores all four coefficients A to D, so changing any one of them,
        /// including only the offset D, changes the snapshot.
        /// </summary>
        private static XElement GetConstraintPlaneInfo(PlaneConstraint c)
        {
            return new XElement("PlaneConstraint",
                                new XElement("Above", c.Above),
                                new XElement("A", c.A),
                                new XElement("B", c.B),
                                new XElement("C", c.C),
                                new XElement("D", c.D));
        }

        /// <summary>
        /// The constraint file is stamped by write time and checksum through the FileReference
        /// overload.
        /// </summary>
        private static XElement GetConstraintFileConstraintInfo(ScheduleDefinition scheduleDef, ConstraintFileConstraint c)
        {
            return new XElement("ConstraintFileConstraint",
                                new XElement("Inside", c.Inside),
                                new XElement("ConstraintFilename", GetFileInfo(scheduleDef, c.Filename)));
        }

        /// <summary>
        /// One call is made per schedule cutoff. Those that do not apply return null and are
        /// dropped, so the element may be empty while the call still runs for every cutoff.
        /// </summary>
        private static XElement GetMaterialCutoffsInfo(ScheduleDefinition scheduleDef, LocationDefinition location)
        {
            return new XElement("CutoffDefinitions",
                                scheduleDef.CutoffDefinitions.Select(c => GetMaterialCutoffInfo(scheduleDef, location, c)));
        }

        /// <summary>
        /// A cutoff is written only for mining locations built on a block model whose wildcard
        /// accepts this location; in every other case null is returned and the entry is left out.
        /// </summary>
        private static XElement GetMaterialCutoffInfo(ScheduleDefinition scheduleDef, LocationDefinition location, CutoffDefinition c)
        {
            // When no cutoff applies, CutoffDefinitions is still written, but empty.
            if (location.LocationType == LocationDefinition.LocationTypes.Mining &&
                location.GeologicalSource is BlockModelSource &&
                c.LocationsWildcard.AcceptItem(location))
            {
                // Every cutoff setting is written, including Active and EffectiveDate.
                // Deactivating a cutoff or moving its date therefore marks the location as stale,
                // and the additional constraint file is stamped like other files.
                return new XElement("CutoffDefinition",
                    new XElement("Active", c.Active),
                    new XElement("AdditionalConstraintFile", GetFileInfo(scheduleDef, c.AdditionalConstraintFile)),
                    new XElement("ConstrainingAttrName1", c.ConstrainingAttrName1),
                    new XElement("ConstrainingAttrName2", c.ConstrainingAttrName2),
                    new XElement("ConstrainingOperator1", c.ConstrainingOperator1),
                    new XElement("ConstrainingOperator2", c.ConstrainingOperator2),
                    new XElement("ConstrainingValue1", c.ConstrainingValue1),
                    new XElement("ConstrainingValue2", c.ConstrainingValue2),
                    new XElement("EffectiveDate", c.EffectiveDate),
                    new XElement("GradeAttrName", c.GradeAttrName),
                    new XElement("MaterialClass", c.MaterialClass),
                    new XElement("MaxValue", c.MaxValue),
                    new XElement("MinValue", c.MinValue),
                    new XElement("ModelValue", c.ModelValue));
            }
            return null;
        }
    }
}
