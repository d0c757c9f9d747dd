/*
 * Turns XML elements for constraints, stockpiles, processes, resources, capacity rules and
 * production settings into model objects, and adds most of them to the scenario's schedule
 * definition held in _Scenario. Constraint readers wrap each constraint in a ConstraintReference,
 * and geometry-based ones resolve their source against the scenario's working directory.
 * Stockpile, process and resource readers share helpers for names, images, calendars, user order
 * and date-or-event triggers. ReadProduction fills the production lists and then either reads
 * stored priority tables or, when none are stored, derives priority definitions from the
 * priorities held on rate rules and clears those priorities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MineSched.Maths;
using System.IO;
using MineSched.Model.Constraints;
using System.Diagnostics;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using System.Collections;
using MineSched.Model.Haulage;

namespace MineSched.Model.IO.XML
{
    public partial class ScenarioReader : IPathResolver
    {
        /// <summary>
        /// Maps a comparison symbol to an operator. Any other text, including a missing element
        /// (the string cast gives null), throws InvalidDataException.
        /// </summary>
        MineSched.Model.Constraints.BlockConstraint.Operators ReadBlockConstraintOperator(XElement x)
        {
            switch ((string)x)
            {
                case "<": return BlockConstraint.Operators.Less;
                case "<=": return BlockConstraint.Operators.LessOrEqual;
                case "=": return BlockConstraint.Operators.Equal;
                case "!=": return BlockConstraint.Operators.NotEqual;
                case ">=": return BlockConstraint.Operators.GreaterOrEqual;
                case ">": return BlockConstraint.Operators.Greater;
            }
            throw new InvalidDataException("unexpected data");
        }

		/// <summary>
		/// Passes true as the default for inside, so a file constraint with no inside element is
		/// built with Inside true.
		/// </summary>
		ConstraintReference ReadConstraintFile(XElement x)
		{
			return new ConstraintReference(new ConstraintFileConstraint
											   {
											   	Inside = ReadBool(x.Element("inside"), true),
											   	Filename = ReadFileReference(x.Element("filename"))
											   }
				);
		}
		
		/// <summary>
		/// Geometry comes from the geometrysource element, with the filename element and the ".dtm"
		/// extension also passed to the reader. Object and trisolation numbers are set only when
		/// their elements exist; otherwise the constraint keeps the values its constructor gave.
		/// </summary>
		ConstraintReference ReadConstraintDTM(XElement x)
		{
			var c = new DTMConstraint( (string)_Scenario.WorkingDirectory )
						{
							Above = ReadBool(x.Element("above"), true),
							GeometrySource = ReadGeometrySourceElement(x.Element("geometrysource"), (string)_Scenario.WorkingDirectory, x.Element("filename"), this, ".dtm"),
						};
			
			if(x.Element("object")!=null)
				c.ObjectNumber = ReadInt(x.Element("object"));
				
			if(x.Element("trisolation")!=null)
				c.TrisolationNumber = ReadInt(x.Element("trisolation"));
			
            return new ConstraintReference(c);
		}

		/// <summary>
		/// Same shape as the file constraint, but it uses above with a default of true instead of
		/// inside.
		/// </summary>
		ConstraintReference ReadConstraintGrid(XElement x)
		{
			return new ConstraintReference(new GridConstraint
				                               {
				                               	Above = ReadBool(x.Element("above"), true),
				                               	Filename = ReadFileReference(x.Element("filename"))
				                               }
				);
		}

		/// <summary>
		/// Solids also use the ".dtm" extension. Both ranges are copied as raw text and are null
		/// when their elements are absent.
		/// </summary>
		ConstraintReference ReadConstraintSolid(XElement x)
		{
			return new ConstraintReference(new SolidConstraint((string)_Scenario.WorkingDirectory)
				  {
				  	Inside = ReadBool(x.Element("inside"), true),
					GeometrySource = ReadGeometrySourceElement(x.Element("geometrysource"), (string)_Scenario.WorkingDirectory, x.Element("filename"), this, ".dtm"),
					ObjectRange = (string)x.Element("objectrange"),
					TrisolationRange = (string)x.Element("trisolationrange")
				  }
				);
		}
		
		/// <summary>
		/// String geometry is read with the ".str" extension. The lower and upper bounds are
		/// optional, but direction is not: ReadExtendDirection throws when the direction element is
		/// missing or holds anything other than x, y or z.
		/// </summary>
		ConstraintReference ReadConstraintString(XElement x)
		{
			var c = new StringConstraint( (string)_Scenario.WorkingDirectory )
						{
							Inside = ReadBool(x.Element("inside"), true),
							GeometrySource = ReadGeometrySourceElement(x.Element("geometrysource"), (string)_Scenario.WorkingDirectory, x.Element("filename"), this, ".str"),
							StringRange = (string)x.Element("stringrange"),
							SegmentRange = (string)x.Element("segmentrange")
						};
			
			if(x.Element("equalorgreaterthan")!=null)
				c.LowerBound = ReadDecimal(x.Element("equalorgreaterthan"));
			 
			if(x.Element("lessthan")!=null)
				c.UpperBound = ReadDecimal(x.Element("lessthan"));
				
				
			c.ExtendDirection = ReadExtendDirection(x.Element("direction"));
			
            return new ConstraintReference(c);
		}
		
		/// <summary>
		/// Matching is case-sensitive, so "X" or a null from a missing element throws
		/// InvalidDataException.
		/// </summary>
		private StringConstraint.Directions ReadExtendDirection(XElement x)
		{
			switch ((string)x)
			{
				case "x": return StringConstraint.Directions.X;
				case "y": return StringConstraint.Directions.Y;
				case "z": return StringConstraint.Directions.Z;
			}
			throw new InvalidDataException("unexpected data");
		}
		
		/// <summary>
		/// With no elements present, the plane gets Above true and Value 0. The Y and Z readers
		/// below use the same defaults.
		/// </summary>
		ConstraintReference ReadConstraintXPlane(XElement x)
		{
			return new ConstraintReference(new XPlaneConstraint
				{
				Above = ReadBool(x.Element("above"), true),
				Value = ReadDecimal(x.Element("value"), 0),
				} );
		}
		
		ConstraintReference ReadConstraintYPlane(XElement x)
		{
			return new ConstraintReference(new YPlaneConstraint
				{
				Above = ReadBool(x.Element("above"), true),
				Value = ReadDecimal(x.Element("value"), 0),
				} );
		}
		
		ConstraintReference ReadConstraintZPlane(XElement x)
		{
			return new ConstraintReference(new ZPlaneConstraint
				{
				Above = ReadBool(x.Element("above"), true),
				Value = ReadDecimal(x.Element("value"), 0),
				} );
		}
		
		/// <summary>
		/// Coefficient defaults are A=1 and B=C=D=0, so an element that gives only above still
		/// yields A=1 with the others 0.
		/// </summary>
		ConstraintReference ReadConstraintPlane(XElement x)
		{
			return new ConstraintReference(new PlaneConstraint
				{
				Above = ReadBool(x.Element("above"), true),
				A = ReadDecimal(x.Element("a"), 1),
				B = ReadDecimal(x.Element("b"), 0),
				C = ReadDecimal(x.Element("c"), 0),
				D = ReadDecimal(x.Element("d"), 0),
				} );
		}

        /// <summary>
        /// The first matching form wins, checked in this order: csvfile, stringfile without
        /// stringnumber, stringnumber (with an optional stringfile), both x and y, then direction.
        /// If none is present it throws. For example, stringfile plus stringnumber 3 gives
        /// StringNumber with number 3 and the file also set. An x without a y falls through to the
        /// direction check.
        /// </summary>
        void ReadStartPosition(XElement x, LocationDefinition loc)
        {

            if (x.Element("csvfile") != null)
            {
                loc.StartPosition = LocationDefinition.StartPositionType.CSVFile;

                loc.StartPositionFile = ReadFileReference(x.Element("csvfile"));
                return;
            }
            var stringfile = x.Element("stringfile");
            if (stringfile != null && x.Element("stringnumber") == null)
            {
                loc.StartPosition = LocationDefinition.StartPositionType.StringFile;

                loc.StartPositionFile = ReadFileReference(stringfile);
                return;
            }
            if (x.Element("stringnumber") != null)
            {
                loc.StartPosition = LocationDefinition.StartPositionType.StringNumber;

                // The value 1 is passed as the default for the string number.
                loc.StartPositionStringNumber = ReadInt(x.Element("stringnumber"), 1);
                if (stringfile != null)
                    loc.StartPositionFile = ReadFileReference(stringfile);
            }
            else if (x.Element("x") != null && x.Element("y") != null)
            {
                loc.StartPosition = LocationDefinition.StartPositionType.XYCoordinate;

                loc.StartPositionX = ReadDecimal(x.Element("x"), 0);
                loc.StartPositionY = ReadDecimal(x.Element("y"), 0);
                return;
            }
            else if (x.Element("direction") != null)
            {
                // An unrecognised direction returns without touching StartPosition, so the
                // location keeps its previous start type instead of failing.
                switch ((string)x.Element("direction"))
                {
                    case "east": loc.StartPosition = LocationDefinition.StartPositionType.East; return;
                    case "west": loc.StartPosition = LocationDefinition.StartPositionType.West; return;
                    case "north": loc.StartPosition = LocationDefinition.StartPositionType.North; return;
                    case "south": loc.StartPosition = LocationDefinition.StartPositionType.South; return;
                    default: return;
                }
            }
            else
                throw new InvalidDataException("unexpected data");
        }

        /// <summary>
        /// Material-holder fields are read first. The stockpile is appended to Stockpiles whether
        /// or not a startingbalance element exists; without one, UseStartingBalances keeps the
        /// value the constructor gave.
        /// </summary>
        void ReadStockpile(XElement x)
        {
            var s = new StockpileDefinition();
            ReadMaterialHolder(x, s);

            // Starting balances are resolved in order of precedence: a non-empty balance table
            // gives Table, a filename switches to CSV, and an explicit source attribute overrides both.
            // An unknown source value leaves whatever the earlier steps set.
            var sb = x.Element("startingbalance");
            if (sb != null)
            {
                // Resetting to None first means an empty balance list with no filename and no
                // source attribute ends as None.
                s.UseStartingBalances = StockpileDefinition.StartingBalanceEnum.None;
                ReadList(s.StartingBalances, sb, "balance", ReadStockpileBalance);

                // A non-empty table switches the mode to Table.
                if (s.StartingBalances.Count > 0)
                    s.UseStartingBalances = StockpileDefinition.StartingBalanceEnum.Table;

                if (sb.Element("filename") != null)
                {
                    s.UseStartingBalances = StockpileDefinition.StartingBalanceEnum.CSV;

                    s.StartingBalancesCSV = ReadFileReference(sb.Element("filename"));
                }

                // Worked case: two balance rows plus a filename give CSV. Adding source="table"
                // turns that into Table, while source="Table" matches no case and leaves CSV.
                if (sb.Attribute("source") != null)
                {
                    switch (sb.Attribute("source").Value)
                    {
                        case "csv":
                            s.UseStartingBalances = StockpileDefinition.StartingBalanceEnum.CSV;
                            break;
                        case "table":
                            s.UseStartingBalances = StockpileDefinition.StartingBalanceEnum.Table;
                            break;
                        case "none":
                            s.UseStartingBalances = StockpileDefinition.StartingBalanceEnum.None;
                            break;
                    }
                }
            }

            _Scenario.ScheduleDefinition.Stockpiles.Add(s);
        }

        /// <summary>
        /// Class and quality are copied as text and are null when absent. A missing value becomes
        /// 0.
        /// </summary>
        private StockpileBalance ReadStockpileBalance(XElement x)
        {
            var sb = new StockpileBalance();
            sb.MaterialClass = (string)x.Element("class");
            sb.MaterialQuality = (string)x.Element("quality");
            sb.Value = ReadDecimal(x.Element("value"), 0);
            return sb;
        }

        /// <summary>
        /// Rates, factors and calendars are read after the material-holder fields, and the process
        /// is appended to Processes last.
        /// </summary>
        void ReadProcess(XElement x)
        {
            var p = new ProcessDefinition();

            ReadMaterialHolder(x, p);

            ReadList(p.RateRules, x.Element("rates"), "rate", ReadProcessRate);
            ReadList(p.Factors, x.Element("factors"), "factor", ReadProcessFactors);
            ReadHasCalendars(x, p);
            _Scenario.ScheduleDefinition.Processes.Add(p);
        }

        /// <summary>
        /// Rate is assigned only when its element exists, so otherwise the rule keeps its
        /// constructed rate. Materials are filtered through the material class lookup as it stands
        /// when this runs. Units default to an empty string.
        /// </summary>
        ProcessRateRule ReadProcessRate(XElement x)
        {
            var r = new ProcessRateRule();
            ReadHasDateOrEvent(x, r);
            if (null != x.Element("rate"))
                r.Rate = ReadDecimal(x.Element("rate"));

            r.MaterialsWildcard = ReadItemFilter<INamedObject>(x.Element("materials"), _Scenario.ScheduleDefinition.MaterialClassesLookup);
            r.RateUnits = ReadProductionUnit(x.Element("units"));
            return r;
        }

        /// <summary>
        /// A factor element that is missing gets 1 as its default. The property name is null when
        /// absent.
        /// </summary>
        ProcessFactor ReadProcessFactors(XElement x)
        {
            return new ProcessFactor
            {
                MaterialsWildcard = ReadItemFilter<INamedObject>(x.Element("materials"), _Scenario.ScheduleDefinition.MaterialClassesLookup),
                Property = (string)x.Element("property"),
                Factor = ReadDecimal(x.Element("factor"), 1),
            };
        }

    	/// <summary>
    	/// Both productionresources and miningresources feed the same MiningResources list,
    	/// production ones first. Activity resources are not parsed here; the raw element is handed
    	/// to oldActivityImporter. Capacities are read last, after both resource lists are filled.
    	/// </summary>
    	void ReadResources( XElement x )
    	{
    		ReadList( _Scenario.ScheduleDefinition.MiningResources, x.Element( "productionresources" ), "resource", ReadMiningResource );
    		ReadList( _Scenario.ScheduleDefinition.MiningResources, x.Element( "miningresources" ), "resource", ReadMiningResource );
    		if( x.Element( "activityresources" )!=null )
    		 	oldActivityImporter.ActivityResourcesXml = x.Element( "activityresources" );
    		ReadList( _Scenario.ScheduleDefinition.ResourceCapacityRules, x.Element( "capacities" ), "capacity", ReadCapacity );
    	}

    	/// <summary>
    	/// Builds an activity resource using only the shared inline resource fields.
    	/// </summary>
    	MineSched.Model.Activities.ActivityResource ReadActivityResource( XElement x )
        {
            var r = new MineSched.Model.Activities.ActivityResource();
            ReadResourceInline( x, r );
            return r;
        }

    	/// <summary>
    	/// The creationcontext element picks the subtype. Missing, "production" or any unrecognised
    	/// value gives ProductionResource; only exact "undergroundproduction" and "development"
    	/// select the other two.
    	/// </summary>
    	MiningResource ReadMiningResource( XElement x )
        {
    		MiningResource r = null;
    		switch( (string)x.Element( "creationcontext" ) )
    		{
				case "undergroundproduction":
				r = new UndergroundProductionResource();
					break;
    			case "development":
    				r = new DevelopmentResource();
    				break;
    			case "production":
				case null:
    			default:
				r = new ProductionResource();
    				break;
    		}
            ReadResourceInline( x, r );
            return r;
        }

    	/// <summary>
    	/// The image, passed with true as the second argument, and the color are each applied only
    	/// when their element is present, so absent ones leave the object's current values.
    	/// </summary>
    	void ReadHasImage( XElement x, IHasImage i )
        {
            if ( null != x.Element( "image" ) )
            {
                i.SetImage(ReadImage(x.Element("image")), true);
            }
			if (null != x.Element("color"))
				i.ImageColor = ReadColor(x.Element("color"));
        }

    	/// <summary>
    	/// Shared by the mining and activity resource readers and reachable from outside this
    	/// class. The name is null when the element is missing.
    	/// </summary>
    	internal void ReadResourceInline( XElement x, Resource r )
        {
            r.Name = (string)x.Element("name");

            ReadOptionalEntity(x, r);

            ReadHasImage(x, r);
            ReadHasCalendars(x, r);
        }

        /// <summary>
        /// The capacity rule gets its trigger, user order, resource filter, capacity, unit and
        /// material class filter in that order. The unit falls back to "MASS" when missing or
        /// blank.
        /// </summary>
        ResourceCapacityRule ReadCapacity(XElement x)
        {
            var c = new ResourceCapacityRule();
            ReadHasDateOrEvent(x, c);
            ReadUserOrder(x, c);

            c.ResourcesWildcard = ReadItemFilter<INamedObject>(x.Element("resources"), _Scenario.ScheduleDefinition.MiningResourcesLookup);

            c.Capacity = ReadDecimal(x.Element("capacity"));

        	c.ProductionUnit = ReadProductionUnit(x.Element("productionunit"), "MASS");

            c.ProductionMaterialsWildcard = ReadItemFilter<INamedObject>(x.Element("materialclasses"), _Scenario.ScheduleDefinition.MaterialClassesLookup);
            return c;
        }

		/// <summary>
		/// Returns the element text unless it is null, empty or whitespace, in which case it
		/// returns the default (a null default becomes an empty string). For example, "  " gives
		/// "MASS" when that is the default, while " t " comes back untrimmed as " t ".
		/// </summary>
		private static string ReadProductionUnit(XElement x, string defaultIfEmpty = "")
		{
			var strUnit = ReadString(x) ?? string.Empty;
			return string.IsNullOrWhiteSpace(strUnit) ? defaultIfEmpty ?? string.Empty : strUnit;
		}

		/// <summary>
		/// Each calendar child is resolved by its name against the scenario's existing calendars,
		/// so calendars must already be loaded for the references to match.
		/// </summary>
		void ReadHasCalendars( XElement x, IHasCalendars r )
        {
            ReadList(r.Calendars, x.Element("calendars"), "calendar", xc => ResolveNamedObject(xc, _Scenario.ScheduleDefinition.Calendars, "name"));
        }

        /// <summary>
        /// Like ReadCapacity, but it also filters activities through a dictionary built from the
        /// activity setup. It reads no production unit and no material class filter.
        /// </summary>
        ResourceCapacityRule ReadActivityCapacity(XElement x)
        {
            var c = new ResourceCapacityRule();
            ReadHasDateOrEvent(x, c);
            ReadUserOrder(x, c);
			c.ResourcesWildcard = ReadItemFilter<INamedObject>(x.Element("resources"), _Scenario.ScheduleDefinition.MiningResourcesLookup);
            c.Activities = ReadItemFilter<Activity>(x.Element("activities"), Scenario.ScheduleDefinition.ActivitySetup.Activities.ToDictionary());
            c.Capacity = ReadDecimal(x.Element("capacity"));
            return c;
        }

        /// <summary>
        /// DateOrEvent and its lag are set only when a when element exists; otherwise they keep
        /// their current values.
        /// </summary>
        void ReadHasDateOrEvent(XElement x, HasDateOrEvent e)
        {
            ReadOptionalEntity(x, e);

            if (null != x.Element("when"))
            {
                EventList eventList;
                decimal delay;
                ReadEventList(x.Element("when"), out eventList, out delay);
                e.DateOrEvent = eventList;
                e.DateOrEventLag = delay;
            }
        }

        /// <summary>
        /// Does nothing when either argument is null. The order element is read with no default
        /// supplied.
        /// </summary>
        void ReadUserOrder(XElement x, IHasUserOrder hasOrder)
        {
            if (x != null && hasOrder != null)
                hasOrder.UserOrder = ReadDecimal(x.Element("order"));
        }

        /// <summary>
        /// A missing events element yields a null event list rather than an empty one, and a
        /// missing delay becomes 0.
        /// </summary>
        void ReadEventList(XElement x, out EventList eventList, out decimal delay)
        {
            if (x.Element("events") != null)
                eventList = EventList.Parse((string)x.Element("events"));
            else
                eventList = null;

            delay = ReadDecimal(x.Element("delay"), 0);
        }

        /// <summary>
        /// Legacy trucks and haulage routes are read only for scenarios older than V90, and only
        /// when a haulage element is present. The precedences element is scanned once per child
        /// kind, so property, spatial, polygonprecedence, stope, manual and location children each
        /// land in their own list.
        /// </summary>
        void ReadProduction(XElement x)
        {
            var sd = _Scenario.ScheduleDefinition;

            if (_Scenario.LoadedScenarioVersion < ScenarioVersion.V90)
            {
                if (x.Element("haulage") != null)
                {
                    ReadList(Scenario.ScheduleDefinition.TruckDefinitions, x.Element("trucks"), "truck", ReadTruck);
                    var haulage = x.Element("haulage");
                    if (haulage != null)
					{
						ReadList(sd.LegacyHaulageConfiguration.LegacyHaulageRouteDefinitions, haulage, "route", ReadLegacyHaulageRoute);
					}
                }
            }
            ReadList(sd.MaterialMovementRules, x.Element("materialmovement"), "movement", ReadMaterialMovement);
            ReadList(sd.ProductionRateRules, x.Element("rates"), "rate", ReadProductionRate);
            ReadList(sd.ProductionProperties, x.Element("properties"), "property", ReadProperty);
            ReadList(sd.PrecedenceProperties, x.Element("precedences"), "property", ReadProperty);
            ReadList(sd.SpatialRelationships, x.Element("precedences"), "spatial", ReadSpatialRelationship);
            ReadList(sd.PolygonPrecedences, x.Element("precedences"), "polygonprecedence", ReadPolygonPrecedence);
            ReadList(sd.StopePrecedences, x.Element("precedences"), "stope", ReadStopePrecedence);
            ReadList(sd.ManualBlockPrecedences, x.Element("precedences"), "manual", ReadManualBlockPrecedence);
            ReadList(sd.LocationPrecedences, x.Element("precedences"), "location", ReadLocationPrecedence);
            // Stored priority tables take over whenever prodinitialpriorities exists. Surface
            // tables are only looked for inside this branch, so surface priorities without
            // production initial priorities are ignored.
            if (x.Element("prodinitialpriorities") != null)
            {
                ReadProductionInitialPriorityDefinitions(x.Element("prodinitialpriorities"));
                if (x.Element("prodprioritychanges") != null)
                    ReadProductionPriorityDefinitionChanges(x.Element("prodprioritychanges"));

                if (x.Element("surfaceinitialpriorities") != null)
                    ReadSurfaceInitialPriorityDefinitions(x.Element("surfaceinitialpriorities"));
                if (x.Element("surfaceprioritychanges") != null)
                    ReadSurfacePriorityDefinitionChanges(x.Element("surfaceprioritychanges"));
            }
            else
            {
                // Without stored tables, priorities are derived from the rate rules just read
                // above, so this must follow the ProductionRateRules load.
                ConvertAllProductionPriorities(_Scenario);
                ConvertDevelopmentPriorities(_Scenario);
            }
        }

        /// <summary>
        /// Acts only when at least one production rate rule carries a priority. It converts
        /// underground and then surface priorities, then clears every rule's priority, so a second
        /// call finds none and does nothing.
        /// </summary>
        public static void ConvertAllProductionPriorities(Scenario scenario)
        {
            if (scenario.ScheduleDefinition.ProductionRateRules.Any(r => r.Priority != null))
            {
                ConvertProductionPriorities(scenario, scenario.ScheduleDefinition.ProductionRateRules);
                ConvertSurfaceProductionPriorities(scenario, scenario.ScheduleDefinition.ProductionRateRules);
                foreach (MiningRateRule r in scenario.ScheduleDefinition.ProductionRateRules)
                    r.Priority = null;
            }
        }

        /// <summary>
        /// Converts priorities for underground locations and stockpiles, using only rules that
        /// accept no surface location.
        /// </summary>
        static void ConvertProductionPriorities(Scenario scenario, FixedBindingList<MiningRateRule> rateRules)
        {
            var underCells = scenario.ScheduleDefinition.SortedUndergroundMiningLocationsAndStockpiles;
            var surfaceLocs = scenario.ScheduleDefinition.SortedSurfaceLocationsAndStockpiles;
            var relevantRules = GetRelevantRules(rateRules, surfaceLocs);
            ConvertPriorities(relevantRules, underCells, scenario.ScheduleDefinition.ProductionInitialPriorityDefinitions, scenario.ScheduleDefinition.ProductionPriorityDefinitionChanges, scenario.ScheduleDefinition.PriorityColumns);
        }

        /// <summary>
        /// Keeps each rule whose location filter accepts none of otherLocations, and builds a list
        /// so the filters run once. For example, a rule accepting both a surface pit and an
        /// underground cell is dropped from both conversions, while a rule accepting no location is
        /// kept in both.
        /// </summary>
        private static IEnumerable<MiningRateRule> GetRelevantRules(FixedBindingList<MiningRateRule> rateRules, BaseLocationDefinition[] otherLocations)
        {
            return rateRules
                .Select(rule => new { rule, acceptsOther = otherLocations.Any(location => rule.LocationWildcard.AcceptItem(location)) })
                .Where(a => !a.acceptsOther)
                .Select(a => a.rule)
                .ToList();
        }

        /// <summary>
        /// Mirror of the underground case: surface locations, with rules that accept any
        /// underground location excluded.
        /// </summary>
        static void ConvertSurfaceProductionPriorities(Scenario scenario, FixedBindingList<MiningRateRule> rateRules)
        {
            var surfaceLocs = scenario.ScheduleDefinition.SortedSurfaceLocationsAndStockpiles;
            var underCells = scenario.ScheduleDefinition.SortedUndergroundMiningLocationsAndStockpiles;
            var relevantRules = GetRelevantRules(rateRules, underCells);
            ConvertPriorities(relevantRules, surfaceLocs, scenario.ScheduleDefinition.SurfaceInitialPriorityDefinitions, scenario.ScheduleDefinition.SurfacePriorityDefinitionChanges, scenario.ScheduleDefinition.PriorityColumns);
        }

        /// <summary>
        /// Development rules are converted without any location filtering, against headings sorted
        /// by name. Their priorities are then cleared, as for production.
        /// </summary>
        public static void ConvertDevelopmentPriorities(Scenario scenario)
        {
            if (scenario.ScheduleDefinition.DevelopmentSetup.DevelopmentRateRules.Any(r => r.Priority != null))
            {
                Heading[] headings = scenario.ScheduleDefinition.DevelopmentSetup.Design.HeadingsSortedByName;
                ConvertPriorities(scenario.ScheduleDefinition.DevelopmentSetup.DevelopmentRateRules, headings, scenario.ScheduleDefinition.DevelopmentSetup.DevelopmentInitialPriorityDefinitions, scenario.ScheduleDefinition.DevelopmentSetup.DevelopmentPriorityDefinitionChanges, scenario.ScheduleDefinition.PriorityColumns);
                foreach (MiningRateRule r in scenario.ScheduleDefinition.DevelopmentSetup.DevelopmentRateRules)
                    r.Priority = null;
            }
        }
    }
}
