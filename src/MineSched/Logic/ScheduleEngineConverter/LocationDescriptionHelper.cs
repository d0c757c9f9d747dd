/*
 * Builds the scheduling engine's spatial description of one location from its scenario definition.
 * The definition's mining method decides which engine mining method object is created.
 * String-based methods get a bench elevation, an absolute string file path and, for all but bench
 * strings, a group range, while solid-based ones get a solids file. Two computed directions also
 * allow blocks to be forced available. A private helper turns compass words or numbers into
 * azimuth degrees.
 */
using System;
using MineSched.Model;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Logic.ScheduleEngineConverter
{
    internal static class LocationDescriptionHelper
    {
        /// <summary>
        /// A mining method outside the six handled here leaves MiningMethod at whatever a new
        /// description holds by default. ConsolidateBlocks is copied from the mining-direction
        /// flag, not from the plain ConsolidateBlocks flag that the stope branch tests.
        /// </summary>
        internal static SpatialLocationDescription Convert(LocationDefinition scenarioLocation, string workingDirectory)
        {
            var locationDescription = new SpatialLocationDescription
            {ConsolidateBlocks = scenarioLocation.ConsolidateBlocksConsideringMiningDirection};

            if (scenarioLocation.MiningMethod == LocationDefinition.MiningMethods.Polygons)
            {
                locationDescription.MiningMethod = new PolygonMiningMethod()
                    {
                        BenchElevation = Convert(scenarioLocation.BenchElevation),
                        StringFilename = GeometrySourceFactory.ToAbsolutePathSerialized(scenarioLocation.StringGeometrySource),
                        StringIDRange = scenarioLocation.GroupRange,
                    };
            }
            else if (scenarioLocation.MiningMethod == LocationDefinition.MiningMethods.BenchStrings)
            {
                locationDescription.MiningMethod = new BenchesMiningMethod()
                                                       {
                        BenchElevation = Convert(scenarioLocation.BenchElevation),
                        StringFilename = GeometrySourceFactory.ToAbsolutePathSerialized(scenarioLocation.StringGeometrySource),
                                                       };
            }
            else if (scenarioLocation.MiningMethod == LocationDefinition.MiningMethods.BenchPolygons)
            {
			    locationDescription.MiningMethod = new BenchPolygonsMiningMethod()
				    {
						BenchElevation = Convert(scenarioLocation.BenchElevation),
						StringFilename = GeometrySourceFactory.ToAbsolutePathSerialized(scenarioLocation.StringGeometrySource),
				        StringIDRange = scenarioLocation.GroupRange,
				    };
            }
            else if (scenarioLocation.MiningMethod == LocationDefinition.MiningMethods.Stope)
            {
                // A stope becomes a solid-based method only when it has both a geometry source and
                // block consolidation. Lacking either, it is described by strings, bench elevation
                // and group range.
                if (scenarioLocation.GeometrySource != null && scenarioLocation.ConsolidateBlocks)
                {
                    // This is a stope in 3d.
                    locationDescription.MiningMethod = new StopeMiningMethod()
                    {
                        SolidsFilename = GeometrySourceFactory.ToAbsolutePathSerialized(scenarioLocation.GeometrySource),
                        TriobjectNumber = scenarioLocation.DTMObjectInt,
                    };

                }
                else
                {
                    locationDescription.MiningMethod = new WholeMiningMethod()
                        {
                            BenchElevation = Convert(scenarioLocation.BenchElevation),
                            StringFilename = GeometrySourceFactory.ToAbsolutePathSerialized(scenarioLocation.StringGeometrySource),
                            StringIDRange = scenarioLocation.GroupRange,
                        };
                }
            }
            else if (scenarioLocation.MiningMethod == LocationDefinition.MiningMethods.Whole)
            {
                // Solid-based methods read the geometry source's FinalAddress directly, not
                // through the absolute-path serializer used above. They fall back to an empty file
                // name when no source is set.
                locationDescription.MiningMethod = new SolidsMiningMethod
                    {
                        SolidsFilename = scenarioLocation.GeometrySource != null
                                             ? scenarioLocation.GeometrySource.FinalAddress
                                             : string.Empty,
                    };
            }
            else if (scenarioLocation.MiningMethod == LocationDefinition.MiningMethods.SlopingFaces)
            {
				locationDescription.MiningMethod = new SlopingFacesMiningMethod
					{
						SolidsFilename = scenarioLocation.GeometrySource != null
											 ? scenarioLocation.GeometrySource.FinalAddress
											 : string.Empty,
					};
            }

            // Only these two directions set the flag; every other direction leaves
            // AllowBlocksToBeForcedAvailable at its default.
            if (scenarioLocation.Direction == LocationDefinition.Directions.Compute_deepest_less_than_elevation_1 ||
                scenarioLocation.Direction == LocationDefinition.Directions.Compute_canditate_with_bigger_tonnes_than_elevation_less_than_1)
            {
                locationDescription.AllowBlocksToBeForcedAvailable = true;
            }

	        return locationDescription;
        }

	    /// <summary>
	    /// Floor maps to Bottom, Index to Middle, and any other elevation, including values added later, to Top.
	    /// </summary>
	    private static MiningMethodElevation Convert(LocationDefinition.BenchElevations benchElevation)
	    {
		    if (benchElevation == LocationDefinition.BenchElevations.Floor)
		    {
			    return MiningMethodElevation.Bottom;
		    }
		    else if (benchElevation == LocationDefinition.BenchElevations.Index)
		    {
			    return MiningMethodElevation.Middle;
		    }
		    else
		    {
			    return MiningMethodElevation.Top;
		    }
	    }

		/// <summary>
		/// Matches north, east, south and west in any letter case to 0, 90, 180 and 270 degrees.
		/// Text must not be null, because Equals is called on it.
		/// </summary>
		private static double TextToAzimuth(string text)
		{
			double result;

			if (text.Equals("north", StringComparison.InvariantCultureIgnoreCase))
			{
				result = 0;
			}
			else if (text.Equals("east", StringComparison.InvariantCultureIgnoreCase))
			{
				result = 90;
			}
			else if (text.Equals("south", StringComparison.InvariantCultureIgnoreCase))
			{
				result = 180;
			}
			else if (text.Equals("west", StringComparison.InvariantCultureIgnoreCase))
			{
				result = 270;
			}
			else
			{
                // Anything else is read as a number. TryParse uses the current culture and leaves
                // 0 on failure, so unreadable text gives the same result as north. For example,
                // under a culture with a dot decimal separator "45.5" gives 45.5, while "NE" gives
                // 0.
                double dbl;
                double.TryParse(text, out dbl);
                result = dbl;
			}

			return result;
		}
    }
}
