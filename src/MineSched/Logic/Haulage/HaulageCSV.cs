/*
 * Turns calculated hauls into CSV rows for three exports, and turns scheduled material movements
 * into hauled-material records with the routes each may use. Each export builds a lazy sequence of
 * string arrays, header first, and CSVTools.SaveCSV writes it with progress feedback, so rows are
 * only computed as they are written. The read side groups movements on a seven-part key. It
 * resolves each group's route wildcard expression against the scenario's haul routes once per
 * distinct expression string. It yields a HauledMaterial only for groups that match at least one
 * route and carry volume. The detailed export's header comes from HaulageCSVFields, whose order
 * must match the row values built in HaulsToText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.Results;
using MineSched.Results.Helpers;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using Period = MineSched.Results.Types.Period;
using MaterialClass = MineSched.Results.Types.MaterialTypes.MaterialClass;
using Location = MineSched.Results.Types.LocationTypes.Location;

namespace MineSched.Logic.Haulage
{
    /// <summary>
    /// Static helpers shared by the haulage exports and the haulage read;
    /// ReadDetailedMaterialMovement is exposed as an extension method on Scenario.
    /// </summary>
    internal static class HaulageCSV
    {
        /// <summary>
        /// Column headings of the detailed haul export, placed in order by HaulageCSVFields;
        /// CSV_TKM is also reused as the last heading of the two segment exports.
        /// </summary>
        private const string CSV_PeriodNumber = "Period Number";
        private const string CSV_StartDate = "Start Date";
        private const string CSV_EndDate = "End Date";
        private const string CSV_Source = "Source";
        private const string CSV_SourceGroup = "Group";
        private const string CSV_SourceBlockNumber = "Block Source";
        private const string CSV_SourceY = "Y Source";
        private const string CSV_SourceX = "X Source";
        private const string CSV_SourceZ = "Z Source";
        private const string CSV_Destination = "Destination";
        private const string CSV_DestinationBlockNumber = "Block Destination";
        private const string CSV_DestinationY = "Y Destination";
        private const string CSV_DestinationX = "X Destination";
        private const string CSV_DestinationZ = "Z Destination";
        private const string CSV_HaulRoute = "Haul Route";
        private const string CSV_HaulRouteSegmentNumber = "Line_ID";
        private const string CSV_MaterialClass = "Material";
        private const string CSV_Volume = "Volume";
        private const string CSV_Mass = "Mass";
        private const string CSV_StartDistanceAlongRoute = "Start Length";
        private const string CSV_FixedDistance = "Haul Route Length";
        private const string CSV_EndDistanceAlongRoute = "End Length";
        private const string CSV_TotalHaulDistance = "Total Length";
        private const string CSV_TKM = "TKM";
        private const string CSV_StartY = "Start Haul Route Y";
        private const string CSV_StartX = "Start Haul Route X";
        private const string CSV_StartZ = "Start Haul Route Z";
        private const string CSV_EndY = "End Haul Route Y";
        private const string CSV_EndX = "End Haul Route X";
        private const string CSV_EndZ = "End Haul Route Z";
        private const string CSV_StartPointIndex = "Start Point Index";
        private const string CSV_StartPointFraction = "Start Point Fraction";
        private const string CSV_EndPointIndex = "End Point Index";
        private const string CSV_EndPointFraction = "End Point Fraction";
        private const string CSV_StartHaulGradient = "Start Haul Gradient";
        private const string CSV_EndHaulGradient = "End Haul Gradient";
        private const string CSV_Truck_Name = "Truck";
        private const string CSV_Time_Per_Haul = "Seconds Per Haul";
        private const string CSV_Mass_Per_Haul = "Mass Per Haul";
        private const string CSV_Working_Fraction = "Working Fraction";

        /// <summary>
        /// Writes the detailed export, one row per calculated haul; HaulsToText is an iterator, so
        /// hauls are read only while SaveCSV enumerates it.
        /// </summary>
        internal static void WriteToCSV(IEnumerable<CalculatedHaul> hauls, System.IO.TextWriter writer, IProgressFeedback progress)
        {
            CSVTools.SaveCSV(writer, HaulsToText(hauls, progress), progress);
        }

        /// <summary>
        /// Writes one row per pair of consecutive points on each haul's combined path, giving the
        /// distance, gradient, speed and TKM of every piece of the path.
        /// </summary>
        public static void WriteDistancesAndSpeedsToCSV(IEnumerable<SegmentAndCalculatedHaul> segmentAndCalculatedHauls, System.IO.TextWriter writer, IProgressFeedback progress)
        {
            CSVTools.SaveCSV(writer, HaulDistancesAndSpeedsToText(segmentAndCalculatedHauls, progress), progress);
        }

      /// <summary>
      /// Writes one summary row per segment haul; the row builder has no cancellation check of its
      /// own, so stopping early rests on what SaveCSV does with progress.
      /// </summary>
      public static void WriteHaulRoutesToCSV(IEnumerable<SegmentAndCalculatedHaul> segmentAndCalculatedHauls, System.IO.TextWriter writer, IProgressFeedback progress)
      {
            CSVTools.SaveCSV(writer, HaulRoutesToCSV(segmentAndCalculatedHauls), progress);
      }

        /// <summary>
        /// Returns a lazy sequence: grouping and route matching run only when the caller enumerates
        /// it, and run again on each enumeration.
        /// </summary>
        internal static IEnumerable<HauledMaterial> ReadDetailedMaterialMovement(this Scenario scenario, PeriodCache periods, LocationCache locations)
        {
            return MaterialMovementToHauledMaterial(scenario, periods, locations);
        }

        /// <summary>
        /// Summary rows keyed by route name, StringId and SegmentIndex; the three truck columns are
        /// left empty when the haul has no truck. The "n3" format gives three decimals with the
        /// current culture's group separators, so under en-US 1234.5 is written as 1,234.500. The
        /// delay columns come from the truck's minute values.
        /// </summary>
        private static IEnumerable<string[]> HaulRoutesToCSV(IEnumerable<SegmentAndCalculatedHaul> segmentAndCalculatedHauls)
        {
            yield return new string[] { "Haul_Name", "Period", "Block_Order", "Metres_To_Haul", "Seconds_To_Haul", "Mass_Per_Load", "Delay_At_Start", "Delay_At_End", "Material_Class", "Mass_Hauled", CSV_TKM };

            foreach (var segmentAndCalculatedHaul in segmentAndCalculatedHauls)
            {
                yield return new string[] { segmentAndCalculatedHaul.Haul.HaulCycle.HaulRoute.Name,
                                            segmentAndCalculatedHaul.StringId.ToString(),
                                            segmentAndCalculatedHaul.SegmentIndex.ToString(),
                                            segmentAndCalculatedHaul.Haul.TotalHaulDistance.ToString("n3"),
                                            segmentAndCalculatedHaul.Haul.TimeToHaul.TotalSeconds.ToString("n3"),
                                            (segmentAndCalculatedHaul.Haul.Truck != null ? segmentAndCalculatedHaul.Haul.Truck.MassPerLoad.ToString("n3") : string.Empty),
                                            (segmentAndCalculatedHaul.Haul.Truck != null ? segmentAndCalculatedHaul.Haul.Truck.DelayAtStartOfHaulMinutes.ToString("n3") : string.Empty),
                                            (segmentAndCalculatedHaul.Haul.Truck != null ? segmentAndCalculatedHaul.Haul.Truck.DelayAtEndOfHaulMinutes.ToString("n3") : string.Empty),
                                            segmentAndCalculatedHaul.Haul.MaterialClass,
                                            segmentAndCalculatedHaul.Haul.Mass.ToString("n3"),
                                            segmentAndCalculatedHaul.Haul.TKM.ToString("n3")};

            }
        }

        /// <summary>
        /// Walks the combined path point by point, pairing each point with the one before it, so a
        /// path of N points yields N-1 rows. Point indices in the output are one-based, and the
        /// speed reported is the one at the start point of each piece.
        /// </summary>
        private static IEnumerable<string[]> HaulDistancesAndSpeedsToText(IEnumerable<SegmentAndCalculatedHaul> segmentAndCalculatedHauls, IProgressFeedback progress)
        {
            yield return new string[] { "Haul_Name", "Period", "Block_Order", "From_Point_Index", "To_Point_Index", "Distance", "Gradient_From_To", "Speed", "From_Description", "To_Description", CSV_TKM };

            foreach (var calculatedHaul in segmentAndCalculatedHauls)
            {

                // Cancellation is checked before each haul and before each point; breaking only
                // stops further rows, and rows already yielded stay written.
                if (progress.Cancelling) break;

                // Counts emitted rows rather than raw path positions; the first row prints indices
                // 1 and 2.
                int indexOfToPoint = 1;                

                // Null before the first point, so the first point only primes the pair and yields
                // no row.
                IHaulPathPoint fromPoint = null;
                IHaulPathPoint toPoint;

                foreach (var combinedPoint in calculatedHaul.Haul.HaulCycle.CombinedFullPath.GetAllPoints())
                {
                    if (progress.Cancelling)
                        break;

                    toPoint = combinedPoint;

                    // A null point skips this pair and, because it then becomes fromPoint, the
                    // next pair as well. For points A, null, B, C, only B to C is written, and it
                    // is numbered 1 to 2 because the counter did not advance.
                    if(fromPoint!=null && toPoint!=null)
                    {
                        int indexOfFromPoint = indexOfToPoint - 1;

                        var lineVector = toPoint.Point - fromPoint.Point;
                        var length = lineVector.Length;
                        // TKM for this piece uses its straight-line length and the haul's whole
                        // mass, so the per-piece values share that one mass.
                        var tkm = TKMCalculator.CalculateTKM(length, calculatedHaul.Haul.Mass);
                        var gradientPercent = lineVector.GetGradientPercent();

                        yield return new string[] { calculatedHaul.Haul.HaulCycle.HaulRoute.Name,
                                                    calculatedHaul.StringId.ToString(),
                                                    calculatedHaul.SegmentIndex.ToString(),
                                                    (indexOfFromPoint+1).ToString(),
                                                    (indexOfToPoint+1).ToString(),
                                                    length.ToString("n9"),
                                                    gradientPercent.ToString("n9"),
                                                    fromPoint.Speed.KilometresPerHour.ToString("n3"),
                                                    fromPoint.ToString(),
                                                    toPoint.ToString(),
                                                    tkm.ToString("n3")
                        };
                        // Advanced only when a row is written, which keeps the printed from and to
                        // indices consecutive.
                        indexOfToPoint++;
                    }
                    // The current point becomes the start of the next pair, including when it is
                    // null.
                    fromPoint = toPoint;
                }
            }
        }

        /// <summary>
        /// Writes the heading row from HaulageCSVFields and then one 40-value row per haul. The
        /// value order below must stay in step with that array, or columns will sit under the wrong
        /// headings.
        /// </summary>
        private static IEnumerable<string[]> HaulsToText(IEnumerable<CalculatedHaul> hauls, IProgressFeedback progress)
        {
            yield return HaulageCSVFields;

            foreach (CalculatedHaul haul in hauls)
            {
                if (progress.Cancelling) break;
                 
           // start is the first point of the complete haul path and end is the last point of the
           // ramp path; they fill the source and destination coordinate columns. startOnRamp and
           // endOnRamp are the first and last points that lie on the ramp.
           var start = haul.HaulCycle.CompleteHaulPath.FirstPoint;
                var startOnRamp = haul.HaulCycle.RampFullPath.GetFirstPointOn();
                var endOnRamp = haul.HaulCycle.RampFullPath.GetLastPointOn();
                var end = haul.HaulCycle.RampFullPath.LastPoint;

                // Same points as the on-ramp pair, used for the point-index and fraction columns.
                var startHaulPoint = startOnRamp;
                var endHaulPoint = endOnRamp;
                  
                
                // The three distance columns split the haul at the ramp: distance before the ramp
                // entry along the combined path, distance between entry and exit along the ramp,
                // and distance after the exit. The end fraction is written as its complement, so
                // an exit Fraction of 0.25 prints as 0.75. "0.###" rounds to at most three
                // decimals and drops trailing zeros. The start gradient runs from start to the
                // ramp entry and the end gradient from the ramp exit to end. With no truck, the
                // name is empty and the three truck figures are the literal "0.0".
                yield return new string[]
                                    {
                                        haul.Period.Number.ToString(), 
                                        haul.Period.StartDate.ToString(),
                                        haul.Period.EndDate.ToString(),
                                        
                                        haul.Source.Location.Name, 
                                        haul.Source.Group, 
                                        haul.Source.Number.ToString(),
                                        start.Y.ToString("f3"),
                                        start.X.ToString("f3"),
                                        start.Z.ToString("f3"),

                                        haul.Destination.Location.Name,
                                        haul.Destination.Number.ToString(),
                                        end.Y.ToString("f3"),
                                        end.X.ToString("f3"),
                                        end.Z.ToString("f3"),

                                        haul.Route.Name,
                                        startOnRamp.HaulCentreline.VectorWithSegmentName[startOnRamp.HaulCentreline.Points[0]],
                                        haul.MaterialClass,
                                        haul.Volume.ToString("0.############"),
                                        haul.Mass.ToString("0.############"),
                                        haul.HaulCycle.CombinedFullPath.DistanceBefore(startOnRamp.Point).ToString("f3"),
                                        haul.HaulCycle.RampFullPath.DistanceBetween(startOnRamp.Point,endOnRamp.Point).ToString("f3"),
                                        haul.HaulCycle.CombinedFullPath.DistanceAfter(endOnRamp.Point).ToString("f3"),
                                        haul.TotalHaulDistance.ToString("f3"),
                                        haul.TKM.ToString("f3"),
                                        
                                        startOnRamp.Point.Y.ToString("f3"),
                                        startOnRamp.Point.X.ToString("f3"),
                                        startOnRamp.Point.Z.ToString("f3"),
                                        
                                        endOnRamp.Point.Y.ToString("f3"),
                                        endOnRamp.Point.X.ToString("f3"),
                                        endOnRamp.Point.Z.ToString("f3"),

                                        startHaulPoint.PointIndexBefore.ToString(),
                                        startHaulPoint.Fraction.ToString("0.###"),
                                        endHaulPoint.PointIndexAfter.ToString(),
                                        (1.0 - endHaulPoint.Fraction).ToString("0.###"),
                                        ((startOnRamp.Point-start).GetGradientPercent()).ToString("0.############"),
                                        ((end-endOnRamp.Point).GetGradientPercent()).ToString("0.############"),           
                                        
                                        haul.Truck != null ? haul.Truck.Name : string.Empty,
                                        haul.Truck != null ? haul.TimeToHaul.TotalSeconds.ToString("0.############") : "0.0",
                                        haul.Truck != null ? haul.Truck.MassPerLoad.ToString("0.############") : "0.0",
                                        haul.Truck != null ? haul.Truck.WorkingFraction.ToString("0.############") : "0.0"

                                    };
      
                
               
            }
        }

        /// <summary>
        /// Grouping key for material movements. Tuple equality compares all seven items, so
        /// movements with the same period, material class, source location and block, destination
        /// location and block, and route expression fall into one group.
        /// </summary>
        private class HaulageGroup : Tuple<MineSched.Results.Types.Period, MaterialClass, MineSched.Results.Types.LocationTypes.Location, MiningBlock, MineSched.Results.Types.LocationTypes.Location, FillBlock, HaulageRouteExpression>
        {
            /// <summary>
            /// Copies the seven grouping fields from the movement in the order the Tuple items are
            /// read back as Item1 to Item7.
            /// </summary>
            public HaulageGroup(MaterialMovement movement) : 
                base(movement.Period, movement.MaterialClass, movement.SourceLocation, movement.SourceBlock,
                     movement.DestinationLocation, movement.DestinationBlock, movement.HaulageRouteExpression)
            {
            }
        }

        /// <summary>
        /// Generic grouping: every movement in the results table is added under the key that getKey
        /// returns, in table order, and movements sharing a key end up together.
        /// </summary>
        internal static GroupedMaterialMovementContainer<T> GetMovementGroups<T>(IScheduleResultsReader results, Func<MaterialMovement, T> getKey)
        {
            var groups = new GroupedMaterialMovementContainer<T>(null);

            foreach (MaterialMovement movement in results.MaterialMovementTable.MaterialMovement)
            {
                T key = getKey(movement);

                groups.Add(key, movement);
            }

            return groups;

        }

        /// <summary>
        /// Iterator method, so the results reader is read and the groups built only when
        /// enumeration starts.
        /// </summary>
        private static IEnumerable<HauledMaterial> MaterialMovementToHauledMaterial(Scenario scenario, PeriodCache periods, LocationCache locations)
        {
            var results = scenario.ResultsReader;
            var groups = new GroupedMaterialMovementContainer<HaulageGroup>(null);
            // The first lambda builds the group key. The second accepts only movements whose route
            // expression is present and not blank, so each group's Item7.Expression can serve as a
            // cache key below.
            groups.PopulateFromMaterialMovement(results.MaterialMovementTable.MaterialMovement, m => new HaulageGroup(m),
                m => m.HaulageRouteExpression != null && !string.IsNullOrWhiteSpace(m.HaulageRouteExpression.Expression));

            //Remember which routes matched each route expression
            var lookupCache = new Dictionary<string, List<HaulRoute>>();

            // One candidate HauledMaterial per distinct group key.
            foreach (var group in groups.Keys)
            {
                var period = group.Item1;
                MaterialClass materialClass = group.Item2;
                var sourceLocation = group.Item3;
                MiningBlock sourceBlock = group.Item4;
                var destinationLocation = group.Item5;
                FillBlock destinationBlock = group.Item6;
                HaulageRouteExpression haulRouteExpression = group.Item7;



                // Cached per exact expression string, so expressions differing only in case or
                // spacing are resolved separately.
                List<HaulRoute> routes;
                //Cache the routes selected for each expression
                if (!lookupCache.TryGetValue(haulRouteExpression.Expression, out routes))
                {
                    // Turns the wildcard expression into a filter over the scenario's haul route
                    // lookup, with EmptyWildcardBehaviour.Null as the mode for an empty wildcard.
                    var wildcardFilter = FilterHelper.WildcardToFilter<INamedObject>(haulRouteExpression.Expression,
                        FilterHelper.EmptyWildcardBehaviour.Null,
                        scenario.ScheduleDefinition.HaulRoutesLookup, false);

                    // OfType drops any matched named object that is not a HaulRoute; an empty list
                    // is cached as well, so a repeated expression that matches nothing skips the
                    // lookup.
                    routes = FilterHelper.Filter<INamedObject>(scenario.ScheduleDefinition.HaulRoutesLookup, wildcardFilter)
                        .OfType<HaulRoute>().ToList();

                    lookupCache[haulRouteExpression.Expression] = routes;
                }

                //If none matched then we shouldn't include this movement.
                if (!routes.Any())
                    continue;

                // Group quantity totals with swell applied, giving the volume, mass and length
                // used for the haul.
                var quantity = groups.GetSubtotalWithSwell(group);

                // A group with route matches but no volume is dropped here, before any record is
                // built.
                if (!quantity.HasVolume)  //Only include hauls with some volume
                    continue;

                // Period and block objects come from the caller's caches, so each group maps to
                // the cached period and block instances.
                var haul = new HauledMaterial
                               {
                                   Period = periods.GetPeriod(period),
                                   Volume = quantity.TotalVolume.Value,
                                   Mass = quantity.TotalMass.Value,
                                   Length = quantity.TotalLength.Value,
                                   MaterialClass = materialClass.Name,
                                   Source = locations.GetBlock(sourceLocation, sourceBlock),
                                   Destination = locations.GetBlock(destinationLocation, destinationBlock),
                               };

                // Every route the expression matched is attached, in the order the filter returned
                // them.
                haul.AvailableRoutes.AddRange(routes);

                yield return haul;
            }
        }

        /// <summary>
        /// Heading row for the detailed export; the trailing index comments give each column's
        /// position, and the values in HaulsToText must follow the same 40-entry order.
        /// </summary>
        private static readonly string[] HaulageCSVFields = new[]
                                                                {
                                                                    CSV_PeriodNumber,  //0
                                                                    CSV_StartDate,  //1
                                                                    CSV_EndDate,  //2
                                                                    CSV_Source,  //3
                                                                    CSV_SourceGroup,  //4
                                                                    CSV_SourceBlockNumber,  //5
                                                                    CSV_SourceY,  //6
                                                                    CSV_SourceX,  //7
                                                                    CSV_SourceZ,  //8
                                                                    CSV_Destination,  //9
                                                                    CSV_DestinationBlockNumber,  //10
                                                                    CSV_DestinationY,  //11
                                                                    CSV_DestinationX,  //12
                                                                    CSV_DestinationZ,  //13
                                                                    CSV_HaulRoute,  //14
                                                                    CSV_HaulRouteSegmentNumber,  //15
                                                                    CSV_MaterialClass,  //16
                                                                    CSV_Volume,  //17
                                                                    CSV_Mass,  //18
                                                                    CSV_StartDistanceAlongRoute,  //19
                                                                    CSV_FixedDistance,  //20
                                                                    CSV_EndDistanceAlongRoute,  //21
                                                                    CSV_TotalHaulDistance,  //22
                                                                    CSV_TKM,  //23
                                                                    CSV_StartY,  //24
                                                                    CSV_StartX,  //25
                                                                    CSV_StartZ,  //26
                                                                    CSV_EndY,  //27
                                                                    CSV_EndX,  //28
                                                                    CSV_EndZ,  //29
                                                                    CSV_StartPointIndex,  //30
                                                                    CSV_StartPointFraction,  //31
                                                                    CSV_EndPointIndex,  //32
                                                                    CSV_EndPointFraction, //33
                                                                    CSV_StartHaulGradient, //34
                                                                    CSV_EndHaulGradient,  //35
                                                                    CSV_Truck_Name,  //36
                                                                    CSV_Time_Per_Haul,  //37
                                                                    CSV_Mass_Per_Haul,  //38
                                                                    CSV_Working_Fraction, //39
                                                                };
    }
}
