/*
 * Turns scenario model objects (locations, constraints, stockpiles, processes, resources,
 * production and activity rules) into LINQ to XML content. Most methods return an object or object
 * array that the caller hands to an XElement as its content. XContainer drops null entries and
 * flattens nested arrays, so an optional part is left out simply by returning null in its slot.
 * Repeated items go through WriteList with an item element name and a per-item writer, and file
 * paths go through WriteFileReference with this instance as the path resolver. Scenario-wide lists
 * come from _Scenario, and the output also depends on the IsV60 flag and on the activityToId map,
 * which must already hold every activity that a rule refers to.
 */
using MineSched.Maths;
using MineSched.Model.Activities;
using MineSched.Model.Constraints;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace MineSched.Model.IO.XML
{
    public partial class ScenarioWriter : IPathResolver
    {
        #region Locations

        /// <summary>
        /// Returns the text token for the location's type, or null for any value not listed, which
        /// leaves the caller's element empty. When the deprecated Configuration is Unknown, the
        /// method first overwrites TypeAndConfiguration on the model object, so writing a location
        /// can change it.
        /// </summary>
        private object WriteLocationConfiguration(LocationDefinition location)
        {
            // Deal with deprecated Configuration property:
            if (location.Configuration == LocationDefinition.LocationConfiguration.Unknown)
            {
                // Picks the type from the whole scenario, not the location. If the scenario
                // configuration reports underground mining, every location with an Unknown
                // configuration is written as "undergroundmining". Otherwise it is written as
                // "surfacemining".
                location.TypeAndConfiguration = _Scenario.Configuration.HasUnderground() ?
                    LocationDefinition.LocationTypeAndConfig.UndergroundMining : LocationDefinition.LocationTypeAndConfig.SurfaceMining;
            }

            switch (location.TypeAndConfiguration)
            {
                case LocationDefinition.LocationTypeAndConfig.SurfaceMining:
                    return "surfacemining";
                case LocationDefinition.LocationTypeAndConfig.UndergroundMining:
                    return "undergroundmining";
                case LocationDefinition.LocationTypeAndConfig.Fill:
                    return "fill";
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// The shape of the result depends on StartPosition: one element, two sibling elements, or
        /// null. StringNumber needs both the string number and the string file it indexes into.
        /// XYCoordinate writes x and y as separate siblings.
        /// </summary>
        private object WriteStartPosition(LocationDefinition loc)
        {
            switch (loc.StartPosition)
            {
                case LocationDefinition.StartPositionType.CSVFile:
                    return new XElement("csvfile", WriteFileReference(loc.StartPositionFile, this));
                case LocationDefinition.StartPositionType.StringFile:
                    return new XElement("stringfile", WriteFileReference(loc.StartPositionFile, this));
                case LocationDefinition.StartPositionType.StringNumber:
                    return new object[] {
                        new XElement("stringnumber", loc.StartPositionStringNumber),
                        new XElement("stringfile", WriteFileReference(loc.StartPositionFile, this))
                    };
                case LocationDefinition.StartPositionType.XYCoordinate:
                    return new object[] {
                        new XElement("x", loc.StartPositionX),
                        new XElement("y", loc.StartPositionY)
                    };
                case LocationDefinition.StartPositionType.East:
                    return new XElement("direction", "east");
                case LocationDefinition.StartPositionType.North:
                    return new XElement("direction", "north");
                case LocationDefinition.StartPositionType.South:
                    return new XElement("direction", "south");
                case LocationDefinition.StartPositionType.West:
                    return new XElement("direction", "west");
                default:
                    break;
            }

            return null;
        }

        #endregion

        #region Constraints

        /// <summary>
        /// Output order follows input order. Each constraint is tested against every listed type
        /// with separate checks rather than else-if. An object matching several of the tested types
        /// therefore adds one element per match. An object matching none of them adds nothing.
        /// </summary>
        private object[] WriteConstraints(IEnumerable<ConstraintReference> constraints)
        {
            var list = new List<object>();
            LocationConstraint c;

            foreach (var cref in constraints)
            {
                c = cref.Constraint;
                if (c is DTMConstraint)
                    list.Add(new XElement("dtm", WriteConstraintDTM((DTMConstraint)c)));
                if (c is GridConstraint)
                    list.Add(new XElement("grid", WriteConstraintGrid((GridConstraint)c)));
                if (c is SolidConstraint)
                    list.Add(new XElement("solid", WriteConstraintSolid((SolidConstraint)c)));
                if (c is StringConstraint)
                    list.Add(new XElement("string", WriteConstraintString((StringConstraint)c)));
                if (c is XPlaneConstraint)
                    list.Add(new XElement("xplane", WriteConstraintXPlane((XPlaneConstraint)c)));
                if (c is YPlaneConstraint)
                    list.Add(new XElement("yplane", WriteConstraintYPlane((YPlaneConstraint)c)));
                if (c is ZPlaneConstraint)
                    list.Add(new XElement("zplane", WriteConstraintZPlane((ZPlaneConstraint)c)));
                if (c is PlaneConstraint)
                    list.Add(new XElement("plane", WriteConstraintPlane((PlaneConstraint)c)));
                if (c is BlockConstraint)
                    list.Add(new XElement("block", WriteConstraintBlock((BlockConstraint)c)));
                if (c is ConstraintFileConstraint)
                    list.Add(new XElement("constraintfile", WriteConstraintConstraintFile((ConstraintFileConstraint)c)));
            }

            return list.ToArray();
        }

        /// <summary>
        /// Writes the attribute name, the comparison symbol and the value as three siblings. An
        /// operator outside the mapped set yields an empty operator element.
        /// </summary>
        private object[] WriteConstraintBlock(BlockConstraint c)
        {
            return new object[] {
                new XElement("attributename", c.AttributeName),
                new XElement("operator", WriteBlockConstraintOperator(c.Operator)),
                new XElement("value", c.Value)
            };
        }

        /// <summary>
        /// Maps the enum to a symbol, for example GreaterOrEqual to "&gt;=". Unmapped values return
        /// null, so the "operator" element is written empty.
        /// </summary>
        private object WriteBlockConstraintOperator(BlockConstraint.Operators o)
        {
            switch (o)
            {
                case BlockConstraint.Operators.Less:
                    return "<";
                case BlockConstraint.Operators.LessOrEqual:
                    return "<=";
                case BlockConstraint.Operators.Equal:
                    return "=";
                case BlockConstraint.Operators.NotEqual:
                    return "!=";
                case BlockConstraint.Operators.GreaterOrEqual:
                    return ">=";
                case BlockConstraint.Operators.Greater:
                    return ">";
                default:
                    break;
            }

            return null;
        }

        private object[] WriteConstraintConstraintFile(ConstraintFileConstraint c)
        {
            return new object[] {
                new XElement("inside", c.Inside),
                new XElement("filename", WriteFileReference(c.Filename, this))
            };
        }

        /// <summary>
        /// Writes the side flag, the geometry source block, and the object and trisolation numbers
        /// that select the surface.
        /// </summary>
        private object[] WriteConstraintDTM(DTMConstraint c)
        {
            return new object[] {
                new XElement("above", c.Above),
                new XElement("geometrysource", WriteGeometrySourceBlock(c.GeometrySource)),
                new XElement("object", c.ObjectNumber),
                new XElement("trisolation", c.TrisolationNumber),
            };
        }

        private object[] WriteConstraintGrid(GridConstraint c)
        {
            return new object[] {
                new XElement("above", c.Above),
                new XElement("filename", WriteFileReference(c.Filename, this))
            };
        }

        /// <summary>
        /// Solid constraints use ranges of objects and trisolations rather than the single numbers
        /// written for a DTM.
        /// </summary>
        private object[] WriteConstraintSolid(SolidConstraint c)
        {
            return new object[] {
                new XElement("inside", c.Inside),
                new XElement("geometrysource", WriteGeometrySourceBlock(c.GeometrySource)),
                new XElement("objectrange", c.ObjectRange),
                new XElement("trisolationrange", c.TrisolationRange)
            };
        }

        /// <summary>
        /// The two bounds are optional: each element appears only when its nullable has a value.
        /// The lower bound is written as "equalorgreaterthan" and the upper bound as "lessthan".
        /// </summary>
        private object[] WriteConstraintString(StringConstraint c)
        {
            return new object[] {
                new XElement("inside", c.Inside),
                new XElement("geometrysource", WriteGeometrySourceBlock(c.GeometrySource)),
                new XElement("stringrange", c.StringRange),
                new XElement("segmentrange", c.SegmentRange),
                c.LowerBound.HasValue ? new XElement("equalorgreaterthan", c.LowerBound.Value) : null,
                c.UpperBound.HasValue ? new XElement("lessthan", c.UpperBound.Value) : null,
                new XElement("direction", WriteExtendDirection(c.ExtendDirection)),
            };
        }

        /// <summary>
        /// Unmapped directions return null and leave the "direction" element empty.
        /// </summary>
        private object WriteExtendDirection(StringConstraint.Directions d)
        {
            switch (d)
            {
                case StringConstraint.Directions.X:
                    return "x";
                case StringConstraint.Directions.Y:
                    return "y";
                case StringConstraint.Directions.Z:
                    return "z";
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// The X, Y and Z plane writers produce the same two elements. Their enclosing tag from
        /// WriteConstraints is the only thing that tells the planes apart.
        /// </summary>
        private object[] WriteConstraintXPlane(XPlaneConstraint c)
        {
            return new object[] {
                new XElement("above", c.Above),
                new XElement("value", c.Value)
            };
        }

        private object[] WriteConstraintYPlane(YPlaneConstraint c)
        {
            return new object[] {
                new XElement("above", c.Above),
                new XElement("value", c.Value)
            };
        }

        private object[] WriteConstraintZPlane(ZPlaneConstraint c)
        {
            return new object[] {
                new XElement("above", c.Above),
                new XElement("value", c.Value)
            };
        }

        /// <summary>
        /// Writes the four plane coefficients a to d as separate elements, after the side flag.
        /// </summary>
        private object[] WriteConstraintPlane(PlaneConstraint c)
        {
            return new object[] {
                new XElement("above", c.Above),
                new XElement("a", c.A),
                new XElement("b", c.B),
                new XElement("c", c.C),
                new XElement("d", c.D)
            };
        }

        #endregion

        #region Miscellaneous

        /// <summary>
        /// Writes the material holder fields first, then one "startingbalance" element. That
        /// element holds the CSV file reference and the balance table whether or not they are used.
        /// The "source" attribute records which one applies.
        /// </summary>
        private object[] WriteStockpile(StockpileDefinition stock)
        {
            var list = new List<object>();
            list.Add(WriteMaterialHolder(stock));

            var balances = new XElement("startingbalance");
            // The element is placed in the list before its children are appended. It is the same
            // object, so children added afterwards still appear in the output.
            list.Add(balances);
            balances.Add(new XElement("filename", WriteFileReference(stock.StartingBalancesCSV, this)));
            balances.Add(WriteList<StockpileBalance>(stock.StartingBalances, "balance", WriteStockpileBalance));
            // An enum value not listed here gets no "source" attribute at all.
            switch (stock.UseStartingBalances)
            {
                case StockpileDefinition.StartingBalanceEnum.CSV:
                    balances.Add(new XAttribute("source", "csv"));
                    break;
                case StockpileDefinition.StartingBalanceEnum.Table:
                    balances.Add(new XAttribute("source", "table"));
                    break;
                case StockpileDefinition.StartingBalanceEnum.None:
                    balances.Add(new XAttribute("source", "none"));
                    break;
                default:
                    break;
            }

            return list.ToArray();
        }

        private object[] WriteStockpileBalance(StockpileBalance b)
        {
            return new object[] {
                new XElement("class", b.MaterialClass),
                new XElement("quality", b.MaterialQuality),
                new XElement("value", b.Value)
            };
        }

        /// <summary>
        /// Combines the shared material holder fields with three nested lists: rate rules, property
        /// factors, and calendars referenced by name.
        /// </summary>
        private object[] WriteProcess(ProcessDefinition process)
        {
            return new object[] {
                WriteMaterialHolder(process),
                new XElement("rates", WriteList<ProcessRateRule>(process.RateRules, "rate", WriteProcessRate)),
                new XElement("factors", WriteList<ProcessFactor>(process.Factors, "factor", WriteProcessFactors)),
                new XElement("calendars", WriteList<Calendar>(process.Calendars, "calendar", WriteCalendarReference)),
            };
        }

        /// <summary>
        /// The rate element is omitted when Rate is null. The units, the material filter and the
        /// timing are always written.
        /// </summary>
        private object[] WriteProcessRate(ProcessRateRule r)
        {
            return new object[] {
                WriteHasDateOrEvent(r),
                r.Rate.HasValue ? new XElement("rate", r.Rate.Value) : null,
                new XElement("materials", WriteItemFilter(r.MaterialsWildcard)),
                new XElement("units", r.RateUnits)
            };
        }

        private object[] WriteProcessFactors(ProcessFactor p)
        {
            return new object[] {
                new XElement("materials", WriteItemFilter(p.MaterialsWildcard)),
                new XElement("property", p.Property),
                new XElement("factor", p.Factor)
            };
        }

        /// <summary>
        /// XAttribute rejects a null value, so a null comment is written as an empty string. A null
        /// Name has no such fallback. "active" is always written as true, whatever the model holds.
        /// </summary>
        private object[] WriteDevelopmentCollection(DevelopmentDefinition developmentCollection)
        {
            return new object[] {
                new XAttribute("name", developmentCollection.Name),
                new XAttribute("comment", developmentCollection.Comment ?? string.Empty),
                new XElement("active", true),
                new XElement("canvas", WriteCanvasItem(developmentCollection))
            };
        }

        /// <summary>
        /// Returns null when there is no event list and the delay is zero or negative, which leaves
        /// the caller's "when" element empty. Otherwise an "events" element is always present and
        /// "delay" only when positive. For example, a null list with delay 2 gives an empty events
        /// element followed by a delay element of 2.
        /// </summary>
        private object[] WriteEventList(EventList eventList, decimal delay)
        {
            if (eventList != null || delay > 0)
            {
                return new object[] {
                    new XElement("events", eventList != null ?
                        eventList.ToString(SchedulingEvent.StringFormats.RoundTrip) : null),
                    delay > 0 ? new XElement("delay", delay) : null
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// "active" is written only when the holder is inactive, so a missing element means active.
        /// Name and canvas data are always written.
        /// </summary>
        private object WriteMaterialHolder(IMaterialHolder h)
        {
            return new object[] {
                new XElement("name", h.Name),
                h.Active ? null : new XElement("active", h.Active),
                new XElement("canvas", WriteCanvasItem(h))
            };
        }

        /// <summary>
        /// The image element appears only when a custom image is in use, and the color only when
        /// one is set. Null slots in the returned array are dropped when it is added to an element.
        /// </summary>
        private XElement[] WriteHasImage(IHasImage i)
        {
            return new XElement[] {
                i.UseCustomImage ? new XElement("image", WriteImage(i.Image)) : null,
                i.ImageColor.HasValue ? new XElement("color", WriteColor(i.ImageColor.Value)) : null
            };
        }

        /// <summary>
        /// Image elements come first, followed by the canvas X and Y coordinates as separate
        /// elements.
        /// </summary>
        private object[] WriteCanvasItem(ICanvasItem i)
        {
            return new object[] {
                WriteHasImage(i),
                new XElement("locationx", i.CanvasLocation.X),
                new XElement("locationy", i.CanvasLocation.Y)
            };
        }

        #endregion

        #region Resources

        /// <summary>
        /// Reads both lists from the scenario's schedule definition. Mining resources are written
        /// with their creation context, and capacity rules with their production fields.
        /// </summary>
        private object[] WriteResources()
        {
            return new object[] {
                new XElement("miningresources", WriteList<MiningResource>(_Scenario.ScheduleDefinition.MiningResources, "resource", WriteMiningResource)),
                new XElement("capacities", WriteList<ResourceCapacityRule>(_Scenario.ScheduleDefinition.ResourceCapacityRules, "capacity", WriteCapacity))
            };
        }

        /// <summary>
        /// Unlike the resource filter, the material classes wildcard is written as its raw value
        /// rather than through WriteItemFilter.
        /// </summary>
        private object[] WriteCapacity(ResourceCapacityRule c)
        {
            return new object[] {
                WriteHasDateOrEvent(c),
                WriteUserOrder(c),
                new XElement("resources", WriteItemFilter(c.ResourcesWildcard)),
                new XElement("capacity", c.Capacity),
                new XElement("productionunit", c.ProductionUnit),
                new XElement("materialclasses", c.ProductionMaterialsWildcard)
            };
        }

        /// <summary>
        /// The activity variant of a capacity rule replaces the production unit and material
        /// classes with an activity filter. It shares the timing, order and resource filter with
        /// WriteCapacity.
        /// </summary>
        private object[] WriteActivityCapacity(ResourceCapacityRule c)
        {
            return new object[] {
                WriteHasDateOrEvent(c),
                WriteUserOrder(c),
                new XElement("resources", WriteItemFilter(c.ResourcesWildcard)),
                new XElement("activities", WriteItemFilter(c.Activities)),
                new XElement("capacity", c.Capacity)
            };
        }

        /// <summary>
        /// Shared by every rule type that has a date or event. It writes the optional-entity
        /// fields, then a "when" element filled by WriteEventList from the date or event and its
        /// lag.
        /// </summary>
        private object WriteHasDateOrEvent(HasDateOrEvent e)
        {
            return new object[] {
                WriteOptionalEntity(e),
                new XElement("when", WriteEventList(e.DateOrEvent, e.DateOrEventLag))
            };
        }

        /// <summary>
        /// Accepts null. It returns null, writing nothing, when there is no holder or no user order
        /// set.
        /// </summary>
        private object WriteUserOrder(IHasUserOrder hasOrder)
        {
            if (hasOrder == null || !hasOrder.UserOrder.HasValue)
                return null;

            return new XElement("order", hasOrder.UserOrder);
        }

        /// <summary>
        /// Base resource content shared by mining and activity resources: name, optional-entity
        /// fields, image, and calendars referenced by name.
        /// </summary>
        private object[] WriteResource(Resource r)
        {
            return new object[] {
                new XElement("name", r.Name),
                WriteOptionalEntity(r),
                WriteHasImage(r),
                new XElement("calendars", WriteList<Calendar>(r.Calendars, "calendar", WriteCalendarReference))
            };
        }

        /// <summary>
        /// Copies the base resource content and appends the creation context, so "creationcontext"
        /// always comes last.
        /// </summary>
        private object[] WriteMiningResource(MiningResource r)
        {
            var list = new List<object>(WriteResource(r));
            list.Add(new XElement("creationcontext", WriteCreationContext(r)));

            return list.ToArray();
        }

        /// <summary>
        /// The checks run in this order, so a resource that is an UndergroundProductionResource
        /// reports "undergroundproduction" even if it also matches ProductionResource. Any resource
        /// matching neither type falls through to "development".
        /// </summary>
        private object WriteCreationContext(MiningResource r)
        {
            if (r is UndergroundProductionResource)
                return "undergroundproduction";
            else if (r is ProductionResource)
                return "production";
            else
                return "development";
        }

        /// <summary>
        /// Writes only the calendar's name, as an attribute, so the calendar is referenced by name
        /// rather than copied.
        /// </summary>
        private object[] WriteCalendarReference(Calendar c)
        {
            return new object[] {
                new XAttribute("name", c.Name)
            };
        }

        #endregion

        #region Production and Surface

        /// <summary>
        /// Writes each production list from the schedule definition under its own wrapper. The
        /// "precedences" element mixes five kinds, each with its own item name. Precedence
        /// properties reuse WriteProperty, just as the production properties do.
        /// </summary>
        private object[] WriteProduction()
        {
            return new object[] {
                new XElement("materialmovement", WriteList<MaterialMovementRule>(_Scenario.ScheduleDefinition.MaterialMovementRules, "movement", WriteMaterialMovement)),
                new XElement("rates", WriteList<MiningRateRule>(_Scenario.ScheduleDefinition.ProductionRateRules, "rate", WriteMiningRate)),
                new XElement("properties", WriteList<ProductionPropertyRule>(_Scenario.ScheduleDefinition.ProductionProperties, "property", WriteProperty)),
                new XElement("precedences",
                    WriteList<ProductionPropertyRule>(_Scenario.ScheduleDefinition.PrecedenceProperties, "property", WriteProperty),
                    WriteList<SpatialRelationshipDefinition>(_Scenario.ScheduleDefinition.SpatialRelationships, "spatial", WriteSpatialRelationship),
                    WriteList<PolygonPrecedenceDefinition>(_Scenario.ScheduleDefinition.PolygonPrecedences, "polygonprecedence", WritePolygonPrecedence),
                    WriteList<ManualBlockPrecedenceDefinition>(_Scenario.ScheduleDefinition.ManualBlockPrecedences, "manual", WriteManualBlockPrecedence),
                    WriteList<LocationPrecedence>(_Scenario.ScheduleDefinition.LocationPrecedences, "location", WriteLocationPrecedence)
                ),
                new XElement("prodprioritychanges", WriteProductionPriorityDefinitionChanges()),
                new XElement("prodinitialpriorities", WriteProductionInitialPriorityDefinitions()),
                new XElement("surfaceprioritychanges", WriteSurfacePriorityDefinitionChanges()),
                new XElement("surfaceinitialpriorities", WriteSurfaceInitialPriorityDefinitions())
            };
        }

        /// <summary>
        /// Activity resources go through plain WriteResource, so unlike mining resources they carry
        /// no creation context.
        /// </summary>
        private object[] WriteActivitySetup()
        {
            return new object[] {
                new XElement("resources", WriteList<ActivityResource>(_Scenario.ScheduleDefinition.ActivitySetup.Resources, "resource", WriteResource)),
                new XElement("capacities", WriteList<ResourceCapacityRule>(_Scenario.ScheduleDefinition.ActivitySetup.Capacities, "capacity", WriteActivityCapacity)),
                new XElement("rates", WriteList<MiningRateRule>(_Scenario.ScheduleDefinition.ActivitySetup.Rates, "rate", WriteActivityRate))
            };
        }

        /// <summary>
        /// The name is written as an attribute. Mass and percentages are formatted with "n3"
        /// through WriteNumber, and both haul delays are stored as TotalSeconds. For example, a
        /// start delay of one and a half minutes is written as 90.
        /// </summary>
        private object[] WriteTruck(TruckDefinition t)
        {
            return new object[] {
                WriteNameAttr(t),
                new XElement("massPerLoad", WriteNumber(t.MassPerLoad, "n3")),
                new XElement("availabilityPercent", WriteNumber(t.AvailabilityPercent, "n3")),
                new XElement("utilizationPercent", WriteNumber(t.UtilizationPercent, "n3")),
                new XElement("efficiencyPercent", WriteNumber(t.EfficiencyPercent, "n3")),
                new XElement("delayAtStartOfHaulSeconds", WriteNumber(t.DelayAtStartOfHaul.TotalSeconds)),
                new XElement("delayAtEndOfHaulSeconds", WriteNumber(t.DelayAtEndOfHaul.TotalSeconds)),
                new XElement("comments", t.Comments)
            };
        }

        private object[] WriteMaterialMovement(MaterialMovementRule s)
        {
            var list = new List<object>();
            list.Add(WriteHasDateOrEvent(s));
            list.Add(new XElement("source", WriteItemFilter(s.SourceLocationWildcard)));
            list.Add(new XElement("materialclasses", WriteItemFilter(s.MaterialClassesWildcard)));
            // Destination and its number are written only when a destination is set. The same
            // RatioOrPriority value is labelled "ratio" when the destination is a stockpile and
            // "priority" for any other location.
            if (s.DestinationLocation != null)
            {
                list.Add(new XElement("destination", s.DestinationLocation.Name));
                if (s.DestinationLocation is StockpileDefinition)
                    list.Add(new XElement("ratio", s.RatioOrPriority));
                else
                    list.Add(new XElement("priority", s.RatioOrPriority));
            }
            // Haulage routes are left out entirely when writing the V60 layout.
            if (!this.IsV60)
            {
                list.Add(new XElement("haulageroutes", WriteItemFilter(s.HaulageRouteWildcard)));
            }
            // Appended last. A null result for rules without a user order is dropped from the
            // element content.
            list.Add(WriteUserOrder(s));

            return list.ToArray();
        }

        /// <summary>
        /// Location and resource wildcards go through WriteItemFilter. The parameter name and value
        /// are written as they stand, together with the rule's length.
        /// </summary>
        private object[] WriteMiningRate(MiningRateRule s)
        {
            return new object[] {
                WriteHasDateOrEvent(s),
                WriteUserOrder(s),
                new XElement("locations", WriteItemFilter(s.LocationWildcard)),
                new XElement("length", s.Length),
                new XElement("resources", WriteItemFilter(s.ResourceWildcard)),
                new XElement("parameter", s.Parameter),
                new XElement("value", s.Value)
            };
        }

        private object[] WriteActivityRate(MiningRateRule s)
        {
            return new object[] {
                WriteHasDateOrEvent(s),
                WriteUserOrder(s),
                new XElement("activityid", s.Activity != null ? this.activityToId[s.Activity].ToString(CultureInfo.InvariantCulture) : string.Empty),
                new XElement("locations", WriteItemFilter(s.LocationWildcard)),
                new XElement("resources", WriteItemFilter(s.ResourceWildcard)),
                new XElement("parameter", s.Parameter),
                new XElement("value", s.Value)
            };
        }

        /// <summary>
        /// The rule's Property is written under the element name "parameter", alongside its value
        /// and location filter.
        /// </summary>
        private object[] WriteProperty(ProductionPropertyRule s)
        {
            return new object[] {
                WriteHasDateOrEvent(s),
                new XElement("locations", WriteItemFilter(s.LocationsWildcard)),
                new XElement("parameter", s.Property),
                new XElement("value", s.Value)
            };
        }

        /// <summary>
        /// Spatial and polygon precedences share the same primary and secondary layout. Only their
        /// item names in WriteProduction tell them apart.
        /// </summary>
        private object[] WriteSpatialRelationship(SpatialRelationshipDefinition s)
        {
            return new object[] {
                new XElement("primary", s.Primary),
                new XElement("secondary", s.Secondary)
            };
        }

        private object[] WritePolygonPrecedence(PolygonPrecedenceDefinition s)
        {
            return new object[] {
                new XElement("primary", s.Primary),
                new XElement("secondary", s.Secondary)
            };
        }

        /// <summary>
        /// Writes the active flag and the string file reference for a manual block precedence.
        /// </summary>
        private object[] WriteManualBlockPrecedence(ManualBlockPrecedenceDefinition s)
        {
            return new object[] {
                new XElement("active", s.Active),
                new XElement("stringfile", WriteFileReference(s.StringFile, this))
            };

        }

        #endregion
    }
}
