/*
 * Serialises a scenario's schedule definition into LINQ to XML content: dates, repeating dates,
 * calendars, periods, geological data sources, material classes and qualities, cutoffs, user
 * calculations, user parameters and priority definitions. Most methods return an object array of
 * XElement and XAttribute items, with nulls for optional parts, which a caller passes as content
 * to a parent XElement. LINQ to XML then flattens the nested arrays, attaches the attributes to
 * that parent and drops the nulls. The parameterless top-level writers read the shared
 * _Scenario.ScheduleDefinition field, while the others take the model object to write. List-shaped
 * data is handed to WriteList with an element name and a per-item writer, and enum values go
 * through small switch methods that return fixed lowercase strings.
 */
using MineSched.Model;
using MineSched.Model.GeoData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MineSched.Model.IO.XML
{
    public partial class ScenarioWriter : IPathResolver
    {
        /// <summary>
        /// Writes only the calendar date as day, month and year attributes and drops any time of
        /// day, so 2:30 pm on a date writes exactly the same as midnight on that date.
        /// </summary>
        object[] WriteDate (DateTime dateTime)
        {
            return new object [] {
                new XAttribute ("day", dateTime.Day),
                new XAttribute ("month", dateTime.Month),
                new XAttribute ("year", dateTime.Year)
            };
        }

        object[] WriteDateAndTime (DateTime dateTime)
        {
            // Time parts are written from the largest down to the last non-zero one, so a smaller
            // non-zero part forces every larger part out even when it is zero. For 14:00:00 only
            // hour=14 is added; for 00:30:00 it writes hour=0 and minute=30; for 10:00:05 it
            // writes hour=10, minute=0 and second=5. At exact midnight no time attribute appears.
            // The null entries are dropped once the array becomes XElement content.
            var hasH = dateTime.Hour > 0;
            var hasM = dateTime.Minute > 0;
            var hasS = dateTime.Second > 0;
            return new object [] {
                new XAttribute ("day", dateTime.Day),
                new XAttribute ("month", dateTime.Month),
                new XAttribute ("year", dateTime.Year),
                hasH || hasM || hasS ? new XAttribute ("hour", dateTime.Hour) : null,
                hasM || hasS ? new XAttribute ("minute", dateTime.Minute) : null,
                hasS ? new XAttribute ("second", dateTime.Second) : null
            };
        }

        /// <summary>
        /// Builds a single repeat element that holds the frequency ratio, the frequency word and
        /// optional start and end date-times. A start or end without a value produces no element.
        /// </summary>
        object[] WriteRepeatingDate (RepeatingDateDefinition p)
        {
            if (p.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Once)
            {
                // A one-off date writes no repeat element. If a caller adds this null result as
                // XElement content, nothing is added.
                return null;
            }
            return new object [] {
                new XElement ("repeat",
                    new XAttribute ("ratioleft", p.FrequencyNumerator),
                    new XAttribute ("ratioright", p.FrequencyDenominator),
                    new XAttribute ("frequency", WriteFrequencyUnit(p.FrequencyUnit)),
                    p.Start.HasValue ? new XElement ("startdate",  WriteDateAndTime(p.Start.Value)) : null,
                    p.End.HasValue ? new XElement ("enddate",  WriteDateAndTime(p.End.Value)) : null)
            };
        }

        object WriteFrequencyUnit(RepeatingDateDefinition.FrequencyUnitEnum f)
        {
            switch (f)
            {
                case RepeatingDateDefinition.FrequencyUnitEnum.Day:
                    return "day";
                case RepeatingDateDefinition.FrequencyUnitEnum.Week:
                    return "week";
                case RepeatingDateDefinition.FrequencyUnitEnum.Month:
                    return "month";
                case RepeatingDateDefinition.FrequencyUnitEnum.Year:
                    return "year";
                // Once and any value outside the enum both fall through to "once".
                // WriteRepeatingDate never gets here with Once, because it returns early for that
                // value.
                case RepeatingDateDefinition.FrequencyUnitEnum.Once:
                default:
                    return "once";
            }
        }


        object[] WriteCalendar (Calendar c)
        {
            // The type attribute sits among the child elements in the array, but LINQ to XML
            // attaches it to the parent element, so its position does not change the element
            // order. Only the sub-calendar that matches the type is written; the other branch
            // yields null and is dropped.
            return new object [] {
                WriteOptionalEntity (c),
                new XElement ("name", c.Name),
                new XAttribute ("type", WriteCalendarType (c.Type)),
                new XElement ("global", c.Global),
                c.Type == Calendar.CalendarType.Holiday ? WriteHolidayCalendar (c.HolidayCalendar) : null,
                c.Type == Calendar.CalendarType.Working ? WriteWorkingCalendar (c.WorkingCalendar) : null
            };
        }


        object WriteCalendarType (Calendar.CalendarType c)
        {
            switch(c)
            {
                case (Calendar.CalendarType.Holiday):
                    return "holiday";
                case (Calendar.CalendarType.Working):
                    return "working";
                default:
                    // An unrecognised calendar type stops the write with an exception instead of
                    // falling back to a default string. Because the array is built in order, this
                    // throws before either sub-calendar branch is evaluated.
                    throw new System.IO.InvalidDataException ("Unexpected calendar type");
            }
        }


        object[] WriteWorkingCalendar (WorkingCalendar c)
        {
            // Wraps every working time in one workingtimes element, passing the name workingtime
            // and WriteWorkingTime to WriteList for each entry.
            return new object [] {
                new XElement ("workingtimes", WriteList<WorkingTimeDefinition>(c.WorkingTimes, "workingtime", WriteWorkingTime))
            };
        }


        object[] WriteHolidayCalendar (HolidayCalendar c)
        {
            // Same shape as the working calendar: one holidays element whose entries are written
            // through WriteList with the name holiday and WriteHoliday.
            return new object [] {
                new XElement ("holidays", WriteList<HolidayItem> (c.Holidays, "holiday", WriteHoliday))
            };
        }


        /// <summary>
        /// Writes the number of periods and, nested under duration, the length of one period. For
        /// example, 12 periods of 1 month give count 12, then duration with count 1 and unit
        /// months.
        /// </summary>
        object[] WritePeriod (SchedulingPeriodDefinition p)
        {
            return new object [] {
                new XElement ("count", p.PeriodCount),
                new XElement ("duration",
                    new XElement ("count", p.TimeUnitCount),
                    new XElement ("unit", WriteTimeUnit (p.TimeUnit))
                )
            };
        }


        object WriteTimeUnit (SchedulingPeriodDefinition.TimeUnitType t)
        {
            switch (t)
            {
                case SchedulingPeriodDefinition.TimeUnitType.Hours:
                    return "hours";
                case SchedulingPeriodDefinition.TimeUnitType.Days:
                    return "days";
                case SchedulingPeriodDefinition.TimeUnitType.Weeks:
                    return "weeks";
                case SchedulingPeriodDefinition.TimeUnitType.Months:
                    return "months";
                case SchedulingPeriodDefinition.TimeUnitType.Years:
                    return "years";
            }
            // Reached only for values not listed above. The null leaves the unit element empty
            // instead of raising an error.
            return null;
        }


        object[] WriteGeologicalSetup ()
        {
            // Every value comes from the shared schedule definition. The boolean flags become true
            // or false text through LINQ to XML, and the class and quality lists go through
            // WriteList with their own item writers.
            return new object [] {
                new XElement ("datasources", WriteGeologicalSources ()),
                new XElement ("usespartials", _Scenario.ScheduleDefinition.UsesPartialAttributes),
                new XElement ("materialclassscalepartial", _Scenario.ScheduleDefinition.IsMaterialClassScalePartial),
                new XElement ("materialclassnamingpartialprefix", _Scenario.ScheduleDefinition.IsMaterialClassNamingPartialPrefix),
                new XElement ("attributenamingqualityprefix", _Scenario.ScheduleDefinition.IsAttributeNamingQualityPrefix),
                new XElement ("materialclasses", WriteList<MaterialClassDefinition> (_Scenario.ScheduleDefinition.MaterialClasses, "class", WriteMaterialClass)),
                new XElement ("materialqualities", WriteList<MaterialQualityDefinition> (_Scenario.ScheduleDefinition.MaterialQualityDefinitions, "quality", WriteMaterialQuality))			
            };
        }


        object[] WriteMaterialClass (MaterialClassDefinition m)
        {
            // When IsV60 is set, partialsgattribute and color are left out entirely, and comments
            // is written only when it is non-empty. Every other field is always written, even when
            // empty.
            return new object [] {
                new XElement ("name", m.Name),
                new XElement ("modelvalue", m.ModelValue),
                new XElement ("partialattribute", m.PartialAttribute),
                IsV60 ? null : new XElement ("partialsgattribute", m.PartialSGAttribute),
                new XElement ("calculategrades", m.CalculateGrades),
                IsV60 ? null : new XElement ("color", WriteColor (m.Color)),
                !string.IsNullOrEmpty (m.Comments) ? new XElement ("comments", m.Comments) : null
            };
        }


        object[] WriteMaterialQuality (MaterialQualityDefinition m)
        {
            // Each model attribute is a pair of a geological source and an attribute name.
            // WriteModelAttribute reduces the source to its Name, so the quality refers to the
            // source by name only.
            return new object[] {
                new XElement ("name", m.Name),
                new XElement ("weightby", WriteWeightingType (m.WeightBy)),
                new XElement ("reportby", WriteReportingType (m.ReportBy)),
                new XElement ("decimalplaces", m.DecimalPlaces),
                !string.IsNullOrEmpty (m.Comments) ? new XElement ("comments", m.Comments) : null,
                new XElement ("modelattributes", WriteList<KeyValuePair<GeologicalModelSource, string>> (m.ModelAttributes, "attribute", WriteModelAttribute)),
            };
        }


        object WriteReportingType (ValueAggregation v)
        {
            switch (v)
            {
                case ValueAggregation.Aggregate:
                    return "aggregate";
                case ValueAggregation.Average:
                    return "sum";
            }
            // Values other than Aggregate and Average return null, which leaves reportby as an
            // empty element.
            return null;
        }


        object WriteWeightingType (ValueWeighting v)
        {
            switch (v)
            {
                case ValueWeighting.Mass:
                    return "mass";
                case ValueWeighting.None:
                    return "none";
                case ValueWeighting.Volume:
                    return "volume";
                case ValueWeighting.Length:
                    return "length";
            }
            // Any other value, such as OpEx (a chart caption, no weighting), returns null, leaving "weightby" empty.
            return null;
        }


        object[] WriteModelAttribute (KeyValuePair<GeologicalModelSource, string> value)
        {
            // The key source is written only by its Name, and the value is the attribute name
            // inside that source.
            return new object [] {
                new XElement ("model", value.Key.Name),
                new XElement ("attribute", value.Value)
            };
        }


        object[] WriteProductionCollections ()
        {
            // Each production collection becomes one collection element, in the order the
            // definition lists them, and the array lets the caller add them all as siblings.
            return _Scenario.ScheduleDefinition.Collections.Select (
                collection => new XElement ("collection",  WriteCollection (collection))
            ).ToArray ();
        }

        object[] WriteDevelopmentCollections ()
        {
            // Follows the same pattern as the production collections, but uses the dev_collection
            // name and WriteDevelopmentCollection.
            return _Scenario.ScheduleDefinition.DevelopmentCollections.Select(
                collection => new XElement("dev_collection", WriteDevelopmentCollection(collection))
            ).ToArray();
        }


        object[] WriteGeologicalSources ()
        {
            var result = new List<object> ();

            // Dispatch is by runtime type, checked in the order written, and the first match
            // decides the element name. A source of any other type throws NotImplementedException,
            // so one unsupported source stops the whole write rather than being skipped.
            foreach (var geologicalSource in _Scenario.ScheduleDefinition.GeologicalModels)
            {
                if (geologicalSource is BlockModelSource)
                {
                    result.Add (
                        new XElement ("blockmodel", 
                            WriteBlockModel(geologicalSource as BlockModelSource)
                        )
                    );
                }
                else if (geologicalSource is GridModelSource)
                {
                    result.Add (
                        new XElement ("grid", 
                            WriteGrid(geologicalSource as GridModelSource)
                        )
                    );
                }
                else if (geologicalSource is StringCentroidModelSource)
                {
                    result.Add (
                        new XElement ("centroids", 
                            WriteStringCentroid(geologicalSource as StringCentroidModelSource)
                        )
                    );
                }
                else if (geologicalSource is StringPolygonModelSource)
                {
                    result.Add (
                        new XElement ("polygons", 
                            WriteStringPolygon(geologicalSource as StringPolygonModelSource)
                        )
                    );
                }
                else if (geologicalSource is CSVModelSource)
                {
                    result.Add (
                        new XElement ("csv", 
                            WriteCSVModel(geologicalSource as CSVModelSource)
                        )
                    );
                }
                else
                {
                    throw new NotImplementedException ("Dont know how to write geological source to xml.");
                }
            }

            return result.ToArray ();
        }

        object WriteBlockModel (BlockModelSource s)
        {
            // The three density outputs are independent. usedensityattribute is true only for the
            // DensityAttribute type, while density and densityattribute each appear whenever their
            // value is set, so both can be present together.
            return new object [] {
                WriteGeologicalSource(s),
                new XElement ("geometrysource", 
                    WriteGeometrySourceBlock(s.Model.GeometrySource)
                ),
                new XElement ("materialattribute", s.MaterialAttribute),
                new XElement ("format",	WriteBlockModelFormat (s)),
                new XElement ("usedensityattribute", s.DensityType == BlockModelSource.DensityTypeEnum.DensityAttribute),
                s.Density.HasValue ? new XElement ("density", s.Density.Value) : null,
                s.DensityAttribute != null ? new XElement ("densityattribute", s.DensityAttribute) : null,
                s.VolumeAdjustmentAttribute != null ? new XElement ("volumeadjustmentattribute", s.VolumeAdjustmentAttribute) : null
            };
        }

        object WriteBlockModelFormat (BlockModelSource s)
        {
            // Dratato and any unrecognised format both write "dratato".
            switch (s.ModelFormat)
            {
                case BlockModelSource.Format.Dratato:
                default:
                    return "dratato";
                case BlockModelSource.Format.FreeFormatDratato:
                    return "freeformatsurpac";
                case BlockModelSource.Format.Datamine:
                    return "datamine";
                case BlockModelSource.Format.Vulcan:
                    return "vulcan";
                case BlockModelSource.Format.Gems:
                    return "gems";
            }
        }

        object WriteGrid (GridModelSource s)
        {
            // File references are resolved through this writer, which is passed as the
            // IPathResolver, while the two folders go through WriteDirectoryReference without one.
            // The density output follows DensityType: ConstantDensity writes density, DensityGrid
            // writes densitygridsuffix, and any other type writes neither.
            return new object[] {
                WriteGeologicalSource(s),
                new XElement ("seamsequencefilename",					
                     WriteFileReference (s.Model.SeamSequenceFile, this)
                ),
                new XElement ("seamfolder",					
                    WriteDirectoryReference (s.Model.SeamGridFolder)					
                ),
                new XElement ("qualityfolder",					
                    WriteDirectoryReference (s.Model.QualityGridFolder)					
                ),
                new XElement ("weatheringname", s.BaseWeatheringGridName),
                new XElement ("materialclasses",
                    WriteList<string> (s.Model.MaterialClasses, "materialclass", mc => new object[] { mc })
                ),
                s.DensityType == GridModelSource.DensityTypeEnum.ConstantDensity ? 
                    new XElement ("density", s.Density) : null,
                s.DensityType == GridModelSource.DensityTypeEnum.DensityGrid ?
                    new XElement ("densitygridsuffix", s.DensityGridSuffix) : null
            };
        }


        object WriteStringCentroid (StringCentroidModelSource s)
        {
            // Unlike the other source writers, this one adds the shared source part last, so image
            // and cachedattributes follow the d-field elements. The name attribute still lands on
            // the centroids element wherever it sits in the array.
            return new object [] {
                new XElement ("filename", WriteFileReference (s.Model.File, this)),
                new XElement ("materialdfield", s.MaterialDField),
                new XElement ("volumedfield", s.VolumeDField),
                new XElement ("massdfield", s.MassDField),
                new XElement ("volumeadjustmentdfield", s.VolumeAdjustmentDField),
                WriteGeologicalSource (s)
            };
        }


        object WriteGeologicalSource (GeologicalModelSource s)
        {
            // Supplies the part shared by every source type: the name attribute, the image, and
            // the list of attributes cached from the underlying model.
            return new object [] {
                new XAttribute ("name", s.Name),	
                new XElement ("image", WriteImage (s.Image)),
                new XElement ("cachedattributes",
                    WriteList<GeologicalModelAttribute> (s.Model.Attributes, "attribute", WriteGeologicalAttribute)
                )
            };
        }


        object[] WriteGeologicalAttribute (GeologicalModelAttribute a)
        {
            // The name and type become XML attributes, and the description becomes the text
            // content of the attribute element itself.
            return new object[] {
                new XAttribute ("name", a.Name),
                new XAttribute ("type", a.Type),
                a.Description
            };
        }

        object[] WriteSummaryDataItem(KeyValuePair<string, decimal> d)
        {
            // Writes one summary entry as key and value child elements. LINQ to XML formats the
            // decimal in the invariant culture, so the output does not depend on the machine's
            // locale.
            return new object[] {
                new XElement("key", d.Key),
                new XElement("value", d.Value),
            };
        }

        object WriteStringPolygon (StringPolygonModelSource s)
        {
            // density and densitydfield are each written only when set, while
            // volumeadjustmentdfield is always written, as an empty element if it has no value.
            return new object [] {
                WriteGeologicalSource(s),
                new XElement ("filename", WriteFileReference (s.Model.File, this)),
                new XElement ("materialdfield", s.MaterialDField),
                new XElement ("heightdfield", s.HeightDField),
                s.Density.HasValue ? new XElement("density", s.Density.Value) : null,
                s.DensityDField != null ? new XElement("densitydfield", s.DensityDField) : null,
                new XElement ("volumeadjustmentdfield", s.VolumeAdjustmentDField)
            };
        }


        object [] WriteCSVModel (CSVModelSource s)
        {
            // Every column element is written unconditionally, and a null column name produces an
            // empty element rather than a missing one.
            return new object [] {
                WriteGeologicalSource(s),
                new XElement ("filename", WriteFileReference (s.Model.File, this)),
                new XElement ("materialcolumn", s.MaterialColumn),
                new XElement ("xcolumn", s.XColumn),
                new XElement ("ycolumn", s.YColumn),
                new XElement ("zcolumn", s.ZColumn),
                new XElement ("masscolumn", s.MassColumn),
                new XElement ("volumecolumn", s.VolumeColumn),
                new XElement ("volumeadjustmentcolumn", s.VolumeAdjustmentColumn)
            };
        }


        object[] WriteCutoffs ()
        {
            // Global material class assignments are written before the ordinary cutoffs, passing
            // the names global and cutoff to WriteList respectively.
            return new object[] {
                WriteList<GlobalMaterialClassAssignment> (_Scenario.ScheduleDefinition.GlobalMaterialClassAssignments, "global", WriteGlobalCutoff),
                WriteList<CutoffDefinition> (_Scenario.ScheduleDefinition.CutoffDefinitions, "cutoff", WriteCutoff)
            };
        }


        object[] WriteGlobalCutoff (GlobalMaterialClassAssignment c)
        {
            // A global assignment goes straight to WriteCutoff, so it produces the same children
            // as a cutoff; only the element name given to WriteList differs.
            return WriteCutoff(c);
        }


        object[] WriteCutoff(CutoffDefinition c)
        {
            // The children are gathered in a list because the date and the constraints are added
            // conditionally. The fixed fields always come first and in this order.
            var children = new List<object>();

            children.Add (WriteOptionalEntity (c));
            children.Add (new XElement ("locations", c.LocationsWildcard.ToString ()));
            children.Add (new XElement ("modelvalue", c.ModelValue));
            children.Add (new XElement ("materialclass", c.MaterialClass));
            children.Add (new XElement ("gradeattribute", c.GradeAttrName));
            children.Add (new XElement ("equalorgreaterthan", c.MinValue));
            children.Add (new XElement ("lessthan", c.MaxValue));

            if (!String.IsNullOrEmpty (c.EffectiveDate))
            {
                children.Add (new XElement ("date", c.EffectiveDate));
            }

            // Up to three constraint elements can follow, all with the same name: attribute
            // constraint 1, attribute constraint 2, then the file constraint. Each is added only
            // when its name or file is non-empty. So if only constraint 2 is set, it becomes the
            // sole constraint element, and nothing in the output marks it as the second slot.
            if (!String.IsNullOrEmpty (c.ConstrainingAttrName1))
            {
                children.Add (
                    new XElement ("constraint",
                        new XElement ("attribute", c.ConstrainingAttrName1),
                        new XElement ("operator", c.ConstrainingOperator1),
                        new XElement ("value", c.ConstrainingValue1)
                    )
                );
            }

            if (!String.IsNullOrEmpty (c.ConstrainingAttrName2))
            {
                children.Add(
                    new XElement("constraint",
                        new XElement("attribute", c.ConstrainingAttrName2),
                        new XElement("operator", c.ConstrainingOperator2),
                        new XElement("value", c.ConstrainingValue2)
                    )
                );
            }

            if (!String.IsNullOrEmpty (c.AdditionalConstraintFile))
            {
                children.Add (
                    new XElement ("constraint",
                        new XElement ("file", WriteFileReference (c.AdditionalConstraintFile, this))
                    )
                );
            }

            return children.ToArray();
        }


        /// <summary>
        /// Uses only the entity passed in, which is why it can be static. It returns the active
        /// flag and, when non-empty, a comment element; note that this name is singular, unlike the
        /// comments element used by the material writers.
        /// </summary>
        static object WriteOptionalEntity(OptionalEntity c)
        {
            return new object [] {
                new XElement ("active", c.Active),
                !String.IsNullOrEmpty (c.Comments) ? new XElement ("comment", c.Comments) : null
            };
        }


        object [] WriteUserCalculations ()
        {
            // Wraps all user calculations through WriteList under the name calculation. Each entry
            // carries the active and comment parts before its name and expression.
            return new object [] {
                WriteList<UserCalculationDefinition> (_Scenario.ScheduleDefinition.UserCalculations, "calculation", WriteUserCalculation)
            };
        }


        object[] WriteUserCalculation (UserCalculationDefinition u)
        {
            return new object [] {
                WriteOptionalEntity (u),
                new XElement ("name", u.Name),
                new XElement ("expression", u.Expression)
            };
        }


        object[] WriteUserDefinedParameters ()
        {
            return new object [] {
                WriteList<UserDefinedParameterDefinition> (_Scenario.ScheduleDefinition.UserDefinedParameters, "parameter", WriteUserDefinedParameter)
            };
        }


        object[] WriteUserDefinedParameter (UserDefinedParameterDefinition u)
        {
            // The parameter's Code is stored under the name element. The type and weighting are
            // converted to strings by their own switch writers, and the background number is also
            // passed through WriteNumber with an empty second argument.
            return new object [] {
                WriteOptionalEntity (u),
                new XElement ("name", u.Code),
                new XElement ("type", WriteUserDefinedParameterType (u.Type)),
                new XElement ("weightby", WriteParameterWeighting (u.WeightBy)),
                new XElement ("backgroundvalue", u.BackgroundNumber),
                new XElement ("backgroundtext", u.BackgroundText),
                new XElement ("backgroundnumber", WriteNumber (u.BackgroundNumber, string.Empty))
            };
        }


        object[] WritePriorityLevels ()
        {
            // Writes the priority column names in the order the definition holds them, each
            // wrapped by WritePriorityLevel in a name element.
            return new object [] {
                WriteList<string> (_Scenario.ScheduleDefinition.PriorityColumns.Names, "prioritylevelname", WritePriorityLevel)
            };
        }


        object[] WritePriorityLevel (string priorityLevel)
        {
            return new object [] {
                new XElement ("name", priorityLevel)
            };
        }


        object[] WriteDevelopmentPriorityDefinitionChanges ()
        {
            // The six priority writers differ only in which list of the schedule definition they
            // read. Each one writes its entries through WritePriorityDefinition under the name
            // prioritydefinition.
            return new object [] {
                WriteList<PriorityDefinition>(_Scenario.ScheduleDefinition.DevelopmentSetup.DevelopmentPriorityDefinitionChanges, "prioritydefinition", WritePriorityDefinition)
            };
        }


        object[] WriteDevelopmentInitialPriorityDefinitions()
        {
            return new object[] {
                WriteList<PriorityDefinition>(_Scenario.ScheduleDefinition.DevelopmentSetup.DevelopmentInitialPriorityDefinitions, "prioritydefinition", WritePriorityDefinition)
            };
        }


        object[] WriteProductionPriorityDefinitionChanges ()
        {
            return new object [] {
                WriteList<PriorityDefinition>(_Scenario.ScheduleDefinition.ProductionPriorityDefinitionChanges, "prioritydefinition", WritePriorityDefinition)
            };
        }


        object[] WriteProductionInitialPriorityDefinitions()
        {
            return new object[] {
                WriteList<PriorityDefinition>(_Scenario.ScheduleDefinition.ProductionInitialPriorityDefinitions, "prioritydefinition", WritePriorityDefinition)
            };
        }


        object[] WriteSurfacePriorityDefinitionChanges ()
        {
            return new object [] {
                WriteList<PriorityDefinition> (_Scenario.ScheduleDefinition.SurfacePriorityDefinitionChanges, "prioritydefinition", WritePriorityDefinition)
            };
        }

        object[] WriteSurfaceInitialPriorityDefinitions()
        {
            return new object[] {
                WriteList<PriorityDefinition> (_Scenario.ScheduleDefinition.SurfaceInitialPriorityDefinitions, "prioritydefinition", WritePriorityDefinition)
            };
        }


        object WritePriorityDefinition (PriorityDefinition pd)
        {
            // The main priority is written as priority, and any further columns follow as
            // priority2, priority3 and so on, produced by WriteHasMorePriorities.
            return new object [] {
                WriteHasDateOrEvent(pd),
                new XElement ("locations", WriteItemFilter (pd.LocationWildcard)),
                new XElement ("resources", WriteItemFilter (pd.ResourceWildcard)),
                new XElement ("priority", pd.Priority),
                WriteHasMorePriorities (pd)
            };
        }


        object WriteHasMorePriorities (PriorityDefinition pd)
        {
            var extras = new List<XElement>();
            // The loop starts at index 1 because the caller writes the first column as the
            // priority element, and index i is named priority followed by i+1. With three columns
            // it writes priority2 from GetPriorityValue(1) and priority3 from GetPriorityValue(2);
            // with one column or fewer the loop never runs and an empty array is returned.
            for (int i = 1; i < pd.CurrentPriorityColumnsCount; i++)
            {
                extras.Add(
                    new XElement ("priority" + (i + 1), pd.GetPriorityValue (i)));
            }
            return extras.ToArray();
        }


        object WriteUserDefinedParameterType(UserDefinedParameterType type)
        {
            switch (type)
            {
                // Numeric is also the result for any unrecognised type, so this writer never
                // returns null.
                case (UserDefinedParameterType.Numeric):
                default:
                    return "numeric";
                case (UserDefinedParameterType.Text):
                    return "text";
            }
        }


        object WriteParameterWeighting (ValueWeighting weightings)
        {
            // Gives the same string as WriteWeightingType for each listed value; only the order of
            // the cases differs.
            switch (weightings)
            {
                case ValueWeighting.Mass:
                    return "mass";
                case ValueWeighting.Volume:
                    return "volume";
                case ValueWeighting.Length:
                    return "length";
                case ValueWeighting.None:
                    return "none";
            }
            // Any other value, such as OpEx (a chart caption, no weighting), returns null, leaving "weightby" empty.
            return null;
        }
    }
}
