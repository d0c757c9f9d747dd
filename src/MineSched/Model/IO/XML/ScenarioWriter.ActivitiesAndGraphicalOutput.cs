/*
 * Builds the XML content for a scenario's precedences, targets, activities, per-location activity
 * properties, settings and graphical-output options. Most Write methods return an object array of
 * XElement instances, with null entries for elements that should be left out. LINQ to XML skips
 * null content and flattens nested arrays when such an array is passed to a parent XElement.
 * Switch-based helpers turn enum values into lowercase tokens, and most of them throw on an
 * unlisted value, which aborts the write. WriteActivity assigns each activity a number in a map,
 * and precedences and location properties refer to activities by those numbers, so activities must
 * be written before anything that references them.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
using System.Diagnostics;

using MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using ActivityLP = MineSched.Model.Activities.ActivityLocationProperties;
using GraphicalOutput = MineSched.Model.GraphicalOutput;
using MSS_SharedGeometryModels = MineSched.Util.Shared.Geometry;
using MineSched.Util;

namespace MineSched.Model.IO.XML {
    public partial class ScenarioWriter : IPathResolver {
        /// <summary>
        /// The set of elements to write out in the scenario file corresponding to the element with the same name.
        /// </summary>
        object[] WriteLocationPrecedence (LocationPrecedence s) {
            // A missing predecessor or successor still produces its element, with empty text, so a
            // reader always finds both tags; the delay goes through WriteNumber with the "n3"
            // format string rather than being written raw.
            return new object[] { WriteOptionalEntity(s), new XElement("predecessor", s.Predecessor != null ? s.Predecessor.Name : string.Empty), new XElement("successor", s.Successor != null ? s.Successor.Name : string.Empty), new XElement("delaydays", WriteNumber(s.DelayDays, "n3")) };
        }

        object[] WriteManualPrecedence (MineSched.Model.Development.ManualPrecedence s) {
            // Unlike WriteLocationPrecedence, a missing primary or secondary leaves a null entry,
            // so that element is dropped entirely; the distances and delay are always written as
            // raw values.
            return new object[] { WriteOptionalEntity(s), s.Primary != null ? new XElement("primary", s.Primary.Name) : null, new XElement("primarydisancealong", s.PrimaryDistanceAlong), new XElement("delaydays", s.DelayDays), s.Secondary != null ? new XElement("secondary", s.Secondary.Name) : null, new XElement("secondarydisancealong", s.SecondaryDistanceAlong) };
        }

        object[] WriteManualConnection(MineSched.Model.Development.ManualConnection s) {
            // Same shape as a manual precedence but with no delay and no secondary distance; a
            // null primary or secondary again omits its element.
            return new object[] { WriteOptionalEntity(s), s.Primary != null ? new XElement("primary", s.Primary.Name) : null, new XElement("primarydisancealong", s.PrimaryDistanceAlong), s.Secondary != null ? new XElement("secondary", s.Secondary.Name) : null };
        }

        /// <summary>
        /// Writes the three target rule lists in a fixed order, each item wrapped in the element
        /// name passed alongside its writer.
        /// </summary>
        object[] WriteTargets() {
            return new object [] {
                WriteList(_Scenario.ScheduleDefinition.QualityTargetRules, "qualitytarget", WriteQualityTarget),
                WriteList(_Scenario.ScheduleDefinition.MaterialRatioTargetRules, "ratiotarget", WriteRatioTarget),
                WriteList(_Scenario.ScheduleDefinition.TargetPropertyRules, "property", WriteProperty),
            };
        }
		
        /// <summary>
        /// The thresholds are nullable: only those that have a value get an element. For example, a
        /// rule with just a lower threshold emits "lowervalue" and no "uppervalue".
        /// </summary>
        object[] WriteQualityTarget (QualityTargetRule s) {
            return new object[] { 
                WriteHasDateOrEvent(s), 
                new XElement("quality", s.TargetCode), 
                new XElement("destinationlocation", s.DestinationLocationName), 
                new XElement("materialclasses", WriteItemFilter(s.MaterialClassesWildcard)), 
                new XElement("value", s.TargetValue), 
                s.TargetLowerThreshold.HasValue ? new XElement("lowervalue", (s.TargetLowerThreshold.Value)) : null, 
                s.TargetUpperThreshold.HasValue ? new XElement("uppervalue", (s.TargetUpperThreshold.Value)) : null, 
                new XElement("priority", s.Priority) 
            };
        }

        /// <summary>
        /// The ratio's numerator and denominator sides are each grouped under "from" and "to", and
        /// each side holds its own location and material class filters.
        /// </summary>
        object[] WriteRatioTarget(MaterialRatioTargetRule s) {
            return new object[] {
                WriteHasDateOrEvent(s),
                new XElement("from", new object[] { new XElement("locations", WriteItemFilter(s.RatioFromLocationsWildcard)), new XElement("materialclasses", WriteItemFilter(s.FromMaterialClassesWildcard)) }),
                new XElement("to", new object[] { new XElement("locations", WriteItemFilter(s.RatioToLocationsWildcard)), new XElement("materialclasses", WriteItemFilter(s.ToMaterialClassesWildcard)) }),
                new XElement("value", s.TargetValue),
                s.TargetLowerThreshold.HasValue ? new XElement("lowervalue", (s.TargetLowerThreshold.Value)) : null,
                s.TargetUpperThreshold.HasValue ? new XElement("uppervalue", (s.TargetUpperThreshold.Value)) : null,
                new XElement("priority", s.Priority),
                new XElement("ratiounit", s.RatioUnit)
            };
        }
        /// <summary>
        /// The id map is replaced on every call, so numbering restarts at 1 for each scenario write
        /// and ids from an earlier write never leak in.
        /// </summary>
        object[] WriteActivityTypes () {
            activityToId = new Model.IO.XML.ScenarioWriter.ActivityIdMap();
            // Activities are listed before precedences because WriteActivityPrecedence looks up
            // ids that WriteActivity adds.
            return new object[] {
                WriteList(_Scenario.ScheduleDefinition.ActivitySetup.Activities, "activity", WriteActivity),
                WriteList(_Scenario.ScheduleDefinition.ActivitySetup.Precedences, "precedences", WriteActivityPrecedence)
            };
        }

        object[] WriteActivity (MineSched.Model.Activities.Activity a) {                        
            // The id is the map size plus one, taken before the add, so ids follow list order
            // starting at 1; the third activity written gets id 3.
            this.activityToId.Add(a, activityToId.Count+1);            	
            return new object[] {
                new XElement("id", activityToId[a]),
                new XElement("type", WriteActivityType(a.Type)),
                a.CustomName != null ? new XElement("name", a.CustomName) : null,
                new XElement("equalresourcedistribution", a.EqualResourceDistribution), 
                new XElement("allowreducedrates", a.AllowReducedRates), 
                new XElement("allowresourcereallocation", a.AllowResourceReallocation), 
                new XElement("splittingenabled", a.SplittingEnabled), 
                new XElement("splitby", WriteActivitySplitBy(a.Splitting)),
                new XElement("splitbyobjectcount", a.SplitByObjectCount), 
                new XElement("splitbyquantityvalue", a.SplitByQuantityValue), 
                new XElement("splitbyquantityunits", WriteActivityUnits(a.SplitByQuantityUnits, a.SplitByQuantityUnitsUser)),
                new XElement("splitbypercentagevalue", a.SplitByPercentageValue),
                a.Comments != null ? new XElement("comments", a.Comments) : null,
                new XElement("canvas", WriteCanvasItem(a))
            };                    
        }

        /// <summary>
        /// Any splitting mode other than the three listed throws InvalidOperationException, which
        /// stops the whole scenario write.
        /// </summary>
        string WriteActivitySplitBy (MineSched.Model.Activities.ActivitySplitting splitting) {
            switch (splitting) {
                case MineSched.Model.Activities.ActivitySplitting.Polygon: return "polygon";
                case MineSched.Model.Activities.ActivitySplitting.Percentage: return "percentage";
                case MineSched.Model.Activities.ActivitySplitting.Quantity: return "quantity";
                default: throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// A null endpoint is written as an empty element. Otherwise the id comes from the map,
        /// formatted with the invariant culture so the digits do not depend on the machine's
        /// regional settings. An activity not yet in the map cannot be looked up here.
        /// </summary>
        object[] WriteActivityPrecedence (MineSched.Model.Activities.ActivityPrecedence a) {
            return new object[] {
                new XElement("predecessor", a.Predecessor != null ? activityToId[a.Predecessor].ToString(CultureInfo.InvariantCulture) : string.Empty),
                new XElement("successor",  a.Successor != null ? activityToId[a.Successor].ToString(CultureInfo.InvariantCulture) : string.Empty)                        
            };
        }

        /// <summary>
        /// Fixed units map to tokens. User units return the caller's string as is, so a null user
        /// string produces an empty "splitbyquantityunits" element.
        /// </summary>
        string WriteActivityUnits (MineSched.Model.Activities.ActivitySplittingUnits units, string userUnits) {
            switch (units) {
                case MineSched.Model.Activities.ActivitySplittingUnits.Mass: return "mass";
                case MineSched.Model.Activities.ActivitySplittingUnits.Volume: return "volume";
                case MineSched.Model.Activities.ActivitySplittingUnits.Length: return "length";
                case MineSched.Model.Activities.ActivitySplittingUnits.User: return userUnits;
                default: throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Unlisted activity types throw InvalidOperationException rather than falling back to a
        /// default token.
        /// </summary>
        string WriteActivityType (MineSched.Model.Activities.ActivityType type) {
            switch (type) {
                case MineSched.Model.Activities.ActivityType.Backfill: return "backfill";
                case MineSched.Model.Activities.ActivityType.Barricade: return "barricade";
                case MineSched.Model.Activities.ActivityType.Blasting: return "blasting";
                case MineSched.Model.Activities.ActivityType.Custom: return "custom";
                case MineSched.Model.Activities.ActivityType.Drilling: return "drilling";
                case MineSched.Model.Activities.ActivityType.Mining: return "mining";
                default: throw new InvalidOperationException();
            }
        }

        object[] WriteOldActivities() {
            return null;
        }

		/// <summary>
		/// Referenced activities in the "precedences" group are written as numeric ids through
		/// WriteActivityId. This requires WriteActivityTypes to have run first in the same write,
		/// so the map already holds those activities.
		/// </summary>
		object[] WriteLocationActivityProperties (ActivityLP a) {
            return new object[] {
                WriteOptionalEntity(a),
                new XElement("microsoftproject", new object[] { new XElement("prefix", a.MSProjectNamePrefix), new XElement("suffix", a.MSProjectNameSuffix), new XElement("quantityunits", a.MSProjectQuantityUnits) }),
                new XElement("quantity", WriteActivityQuantity(a)),
                new XElement("delaybefore", a.DelayBeforeActivity),
                new XElement("delaybetweenpolygons", a.DelayBetweenPolygons),
                new XElement("delayafter", a.DelayAfterActivity),
                new XElement("polygonsequence", WritePolygonSequenceType(a.PolygonSequence)),
                new XElement("polygonsequenceuser", a.PolygonSequenceUser),
                new XElement("precedences", new object[] {
                    new XElement("useproduction", a.UseProductionPrecedences),
                    new XElement("productionactivityid", WriteActivityId(a.ProductionPrecedencesActivity)),
                    new XElement("productionactivitypercent", a.ProductionPrecedencesActivityPercent),
                    new XElement("useotherlocations", a.UseActivityOnOtherLocationForSplitPrecedences),
                    new XElement("otherlocationactivityid", WriteActivityId(a.ActivityOnOtherLocationForSplitPrecedences)),
                    new XElement("otherlocationactivitypercent", a.ActivityOnOtherLocationForSplitPrecedencesPercent),
                    new XElement("usesamelocation", a.UseActivityOnSameLocationForSplitPrecedences),
                    new XElement("samelocationactivityid", WriteActivityId(a.ActivityOnSameLocationForSplitPrecedences)),
                    new XElement("samelocationactivitypercent", a.ActivityOnSameLocationForSplitPrecedencesPercent),
                    new XElement("usedevelopment", a.HonourDevelopmentPrec)
                })
            };
        }

        /// <summary>
        /// Plain map lookup by activity; it depends on WriteActivity having added this activity
        /// during the current WriteActivityTypes call.
        /// </summary>
        int WriteActivityId (MineSched.Model.Activities.Activity activity) {
            return activityToId[activity];
        }

        /// <summary>
        /// Unlike the other enum writers, any value other than User falls through to "mining", so
        /// an unlisted sequence type is saved as mining instead of throwing.
        /// </summary>
        string WritePolygonSequenceType (ActivityLP.PolygonSequenceType polygonSequence) {
            switch (polygonSequence) {
                case ActivityLP.PolygonSequenceType.User: return "user";
                case ActivityLP.PolygonSequenceType.Mining:
                default: return "mining";
            }
        }

        /// <summary>
        /// Returns one of three shapes: a single element for a CSV file or a fixed number, a
        /// two-element array for a relative expression, or null. The parent "quantity" element
        /// accepts all three.
        /// </summary>
        object WriteActivityQuantity (ActivityLP a) {
            switch (a.QuantityEntryMethod) {
                case ActivityLP.QuantityMethod.CSVFile: return new XElement("csvfile", a.CSVFileQuantity);
                case ActivityLP.QuantityMethod.FixedNumeric: return new XElement("value", a.FixedNumericQuantity);
                // The expression and its material filter are returned as an array so that both
                // become direct children of "quantity".
                case ActivityLP.QuantityMethod.RelativeExpression: return new object [] {
                        new XElement("expression", a.RelativeExpressionQuantity),
                        new XElement("materialclasses", WriteItemFilter(a.QuantityMaterials))
                    };
                // Any other entry method yields null, which leaves the "quantity" element present
                // but empty.
                default: return null;
            }
        }

        /// <summary>
        /// IsV60 selects between layouts. In that mode the spreadsheet settings are written and the
        /// dashboard and advanced workbook settings are not; otherwise the reverse holds.
        /// </summary>
        object[] WriteSettings(WriteOptions options) {
            return new object[] {
                new XElement ("icons", WriteDefaultIcons()),
                new XElement ("canvas", WriteCanvasSettings(_Scenario.DefaultSettings.Canvas)),
                new XElement ("activitiescanvas", WriteCanvasSettings(_Scenario.DefaultSettings.ActivitiesCanvas)),
                IsV60 ? new XElement ("spreadsheet", WriteAdvancedSettings60()) : null,
                new XElement ("dashboard", !IsV60 ? WriteDashboardSettings(_Scenario.DashboardSettings) : null),
                new XElement("graphicaloutputs", WriteGraphicalOutput()),
                new XElement("gemshaulageresultoutputsettings", WriteGemsHaulageResultOutputSettings(_Scenario.DefaultSettings.GemsHaulageResultMapping)),                
                new XElement("customreports", WriteCustomReports()),
                new XElement("microsoftproject", WriteMSProjectSettings(_Scenario.MSProjectSettings)),
                new XElement("standardreports", WriteStandardReportSettings(_Scenario.StandardReportsSettings)),
                new XElement("blockmodelupdate", WriteBlockModelUpdateSettings(_Scenario.BlockModelUpdatesSettings)),
                !IsV60 ? new XElement("advancedworkbooksettings", WriteAdvancedWorkbookSettings(_Scenario.AdvancedWorkbookSettings)) : null,
                (options & WriteOptions.NoUIData) == 0 ? new XElement("applicationsettings", WriteApplicatinSettings(_Scenario.ApplicationSettings)) : null
            };
        }

        /// <summary>
        /// Each output kind is written as a plain group followed by its Gems counterpart, read from
        /// separate default settings; date format, output folder and file format are shared
        /// settings written once at the top.
        /// </summary>
        object[] WriteGraphicalOutput() {
            return new object[] {
							new XElement("dateformat", _Scenario.DefaultSettings.GraphicalOutputDateTimeFormat),
							new XElement("outputfolder", WriteDirectoryReference(_Scenario.DefaultSettings.GraphicalOutputFolder)),
							new XElement ("producttype", WriteProductType(_Scenario.DefaultSettings.GraphicalOutputFileFormat)),
							new XElement("outputgemstagvalue", _Scenario.DefaultSettings.GraphicalOutputGEMSTagValue),                      
							new XElement("blocks", WriteGraphicalOutputBlocks(_Scenario.DefaultSettings.GraphicalOutputBlocks)),
							new XElement("gemsblocks", WriteGraphicalOutputGemsBlocks(_Scenario.DefaultSettings.GraphicalOutputGemsBlocks)),
							new XElement("development", WriteGraphicalOutputDevelopment(_Scenario.DefaultSettings.GraphicalOutputDevelopment)),
							new XElement("gemsdevelopment", WriteGraphicalOutputGemsDevelopment(_Scenario.DefaultSettings.GraphicalOutputGemsDevelopment)),
							new XElement("benchplans", WriteGraphicalOutputBenchPlans(_Scenario.DefaultSettings.GraphicalOutputBenchPlans)),
							new XElement("gemsbenchplans", WriteGraphicalOutputGemsBenchPlans(_Scenario.DefaultSettings.GraphicalOutputGemsBenchPlans)),
							new XElement("endofperiodsurfaces", WriteGraphicalOutputEOP(_Scenario.DefaultSettings.GraphicalOutputEndOfPeriodSurfaces)),
							new XElement("gemsendofperiodsurfaces", WriteGraphicalOutputGemsEOP(_Scenario.DefaultSettings.GraphicalOutputGemsEndOfPeriodSurfaces)),
							new XElement ("animation", WriteAnimation(_Scenario.DefaultSettings.AnimationSettings))
            };
        }

        /// <summary>
        /// Unlike the other enum writers, an unlisted product type does not throw. It falls through
        /// and is saved as "dratato", the same as DratatoASCIIStringFile.
        /// </summary>
        static object WriteProductType(ProductType product) {
            switch (product) {
                case ProductType.ArcInfo: return "arcinfo";
                case ProductType.AutoCad: return "autocad";
                case ProductType.Datamine: return "datamine";
                case ProductType.GEMS: return "gems";
                case ProductType.MapInfo: return "mapinfo";
                case ProductType.Micromine: return "micromine";
                case ProductType.Microstation: return "microstation";
                case ProductType.Minex: return "minex";
                case ProductType.Dratato: return "dratato";
                case ProductType.Vulcan: return "vulcan";
            }
            return "dratato";
        }

        /// <summary>
        /// Internal method to write a geometry source type to a file.
        /// </summary>
        /// <param name="type">The geometry source type.</param>
        /// <returns>The XML version of the type.</returns>
        static object WriteGeometrySourceType(GeometrySourceType type) {
            // An unlisted geometry source type throws ArgumentException; the other enum writers in
            // this file throw InvalidOperationException or fall back to a default.
            switch (type) {
                case GeometrySourceType.ArcInfoShapeFile: return "arcinfoshapefile";
                case GeometrySourceType.AutoCadDWGFile: return "autocaddwgfile";
                case GeometrySourceType.AutoCadDXFFile: return "autocaddxffile";
                case GeometrySourceType.DataminePolylineASCFile: return "dataminepolylineascfile";
                case GeometrySourceType.DataminePolylineDATFile: return "dataminepolylinedatfile";
                case GeometrySourceType.DataminePolylineDDFFile: return "dataminepolylineddffile";
                case GeometrySourceType.DataminePolylineDMFile: return "dataminepolylinedmfile";
                case GeometrySourceType.DatamineWireframeASCFile: return "dataminewireframeascfile";
                case GeometrySourceType.DatamineWireframeDATFile: return "dataminewireframedatfile";
                case GeometrySourceType.DatamineWireframeDDFFile: return "dataminewireframeddffile";
                case GeometrySourceType.DatamineWireframeDMFile: return "dataminewireframedmfile";
                case GeometrySourceType.GEMSProjectFile: return "gemsprojectfile";
                case GeometrySourceType.MapInfoTabFile: return "mapinfotabfile";
                case GeometrySourceType.MapInfoInterchangeFormatFile: return "mapinfointerchangeformatfile";
                case GeometrySourceType.MicromineDataFile: return "microminedatafile";
                case GeometrySourceType.MicromineMMFile: return "microminemmfile";
                case GeometrySourceType.MicromineOutlineFile: return "micromineoutlinefile";
                case GeometrySourceType.MicromineStringFile: return "microminestringfile";
                case GeometrySourceType.MicrostationDesignFile: return "microstationdesignfile";
                case GeometrySourceType.MinexGeometryFile: return "minexgeometryfile";
                case GeometrySourceType.MinexTriangulationFile: return "minextriangulationfile";
                case GeometrySourceType.DratatoASCIIStringFile: return "surpacasciistringfile";
                case GeometrySourceType.DratatoBinaryStringFile: return "surpacbinarytringfile";
                case GeometrySourceType.DratatoDTMFile: return "surpacdtmfile";
                case GeometrySourceType.VulcanDesignDatabaseFile: return "vulcandesigndatabasefile";
                case GeometrySourceType.VulcanTriangulationFile: return "vulcantriangulationfile";
                default: throw new ArgumentException("Unknown geometry source type");
            }
        }

        /// <summary>
        /// The file type goes through WriteGeometrySourceType, so an unlisted type aborts the
        /// write; the location and quality selections are written as item filters.
        /// </summary>
        object WriteGraphicalOutputBlocks(GraphicalOutput.Blocks s) {
            return new object[] {
								WriteOptionalEntity(s),
								new XElement("prefix", s.FilenamePrefix),
								new XElement("filetype", WriteGeometrySourceType(s.FileType)),
								new XElement("shrinkage", s.Shrinkage),
								new XElement("createsolids", s.CreateSolids),
								new XElement("drapeblocks", s.DrapeBlocksOnDTMs),
								new XElement("locations", WriteItemFilter(s.Locations)),
								new XElement("decimalplaces", s.DecimalPlaces),
								new XElement("qualities", WriteItemFilter(s.Qualities))
                    };
        }

				/// <summary>
				/// Gems blocks take their geometry from a source block and field mappings instead
				/// of a filename prefix and file type; the three name mapping slots are written in
				/// a fixed order.
				/// </summary>
				object WriteGraphicalOutputGemsBlocks(GraphicalOutput.GemsBlocks s) {
					return new object[] {
						WriteOptionalEntity(s),
						new XElement("geometrysource", WriteGeometrySourceBlock(s.GeometrySource)),                        
						new XElement ("fieldmappings", WriteFieldMappings(s.FieldMappings)),
						new XElement("namemappings", new object[] { 
							WriteEnumAttribute<GraphicalOutput.GemsBlocksNameMappingEnum>("name1", s.Name1), 
							WriteEnumAttribute<GraphicalOutput.GemsBlocksNameMappingEnum>("name2", s.Name2),
							WriteEnumAttribute<GraphicalOutput.GemsBlocksNameMappingEnum>("name3", s.Name3),
						}),
						new XElement("shrinkage", s.Shrinkage)
					};
				}

				/// <summary>
				/// Unlike the other graphical output writers, this one writes no optional-entity
				/// data, only the workspace URI and the field mappings.
				/// </summary>
				object[] WriteGemsHaulageResultOutputSettings(GraphicalOutput.GemsHaulageResultMapping gemsHaulageResultMapping) {
						return new object[] { 
								new XElement("workspaceuri", gemsHaulageResultMapping.WorkspacseUri),
								new XElement ("fieldmappings", WriteFieldMappings(gemsHaulageResultMapping.FieldMappings)),

						};
				}

				/// <summary>
				/// Development output takes two separate file types, one for triangulations and one
				/// for polylines, each checked by WriteGeometrySourceType; the heading and quality
				/// selections are written as item filters.
				/// </summary>
				object WriteGraphicalOutputDevelopment(GraphicalOutput.Development s) {
					return new object[] { 
                        WriteOptionalEntity (s),
                        new XElement("prefix", s.FilenamePrefix),
                        new XElement("triangulationfiletype", WriteGeometrySourceType(s.TriangulationFileType)), 
                        new XElement("polylinefiletype", WriteGeometrySourceType(s.PolylineFileType)), 
                        new XElement("createsolids", s.CreateSolids), 
                        new XElement("createwalls", s.CreateWalls), 
                        new XElement("createcentrelines", s.CreateCentrelines), 
                        new XElement("headingsfilter", WriteItemFilter(s.HeadingsFilter)), 
                        new XElement("decimalplaces", s.DecimalPlaces), 
                        new XElement("qualitiesfilter", WriteItemFilter(s.QualitiesFilter)) 
                    };
				}
    }
}
