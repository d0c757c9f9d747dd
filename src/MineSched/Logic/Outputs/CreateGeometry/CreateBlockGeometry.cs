/*
 * Turns a scenario's schedule results into surface geometry for block subsets per period and saves
 * it to the destination set in the options. Process builds a mesh generator using the option
 * scales and picks a grouping from GroupingMethod. It then subscribes a dataset builder to the
 * generator, runs generation and saves the dataset. Meshes go from the generator straight to the
 * dataset builder, with no polygon step in between.
 */
using System;
using MineSched.Logic.Outputs.CreateGeometry.GeometryGeneration;
using MineSched.Logic.Outputs.CreateGeometry.GeometryToDataset;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGrouping;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGrouping.BlockSubsetGrouping;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Results.Tables;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;
using SharedGeometryModelWrapper;

namespace MineSched.Logic.Outputs.CreateGeometry
{
	public class CreateBlockGeometryOptions
	{
		/// <summary>
		/// Scales start at 1.0, so geometry is unscaled unless they are set. GroupingMethod is not
		/// assigned here, so it keeps the enum's first member, Period.
		/// </summary>
		public CreateBlockGeometryOptions(IGeometrySource destination)
		{
			ScaleX = 1.0;
			ScaleY = 1.0;
			ScaleZ = 1.0;
			Destination = destination;
		}
		/// <summary>
		/// Member names read as combinations in either order. For example, LocationAndPeriod maps
		/// to the period-and-location grouping, and Group means grouping by block subset.
		/// </summary>
		public enum GroupingType { Period, Location, Group, Elevation, LocationAndPeriod, LocationAndElevation, LocationAndGroup, ElevationAndPeriod, GroupAndPeriod, PeriodLocationAndGroup, PeriodLocationAndElevation }

		public double ScaleX { get; set; }
		public double ScaleY { get; set; }
		public double ScaleZ { get; set; }
		public GroupingType GroupingMethod { get; set; }
		public IGeometrySource Destination { get; set; }
	}

	public class CreateBlockGeometry
	{
		public readonly CreateBlockGeometryOptions Options;

		public CreateBlockGeometry(CreateBlockGeometryOptions options)
		{
			Options = options;
		}

		/// <summary>
		/// Both visitors are optional and are handed unchanged to the dataset builder, with null
		/// meaning no visitor. Progress goes only to the mesh generator.
		/// </summary>
		public void Process(Scenario scenario, IProgressFeedback progress, Action<IBlockSubsetInPeriod, StringHelper, SegmentHelper> segmentVisitor = null, Action<IBlockSubsetInPeriod, TriobjectHelper, TrisolationHelper> trisolationVisitor = null)
		{
			// Temporary files go to the path EnsureTrashPath returns for this scenario under the
			// name CreateBlockGeometry. The three option scales are passed one per axis.
			var meshGenerator = new BlockSubsetMeshInPeriodGenerator(scenario.ResultsReader, progress, SchedulingHelper.EnsureTrashPath(scenario, "CreateBlockGeometry"), Options.ScaleX, Options.ScaleY, Options.ScaleZ);

			// The grouping is read from GroupingMethod once per call, so changing the option
			// affects only later calls to Process.
			IPlaceOfWorkGrouping<IBlockSubsetInPeriod> grouping = ConvertGrouping(scenario.ResultsReader, Options.GroupingMethod);

			var dataCreatorOptions = new BlockSubsetMeshToDataSetOptions(grouping, "CreateBlockGeometryMeshDataSet", true);
			var dataCreator = new BlockSubsetMeshToDataSet(dataCreatorOptions, segmentVisitor, trisolationVisitor);

			// Subscribe before Generate, or the pushed meshes are missed.
			meshGenerator.Subscribe(dataCreator);

			meshGenerator.Generate();

			// Saved as surfaces, unlike bench plans, which are saved as strings.
			dataCreator.DataSet.Save(Options.Destination, GeometryDataType.SurfaceType);
		}

		/// <summary>
		/// Maps the option to a grouping. Any value without a case falls back to grouping by
		/// period.
		/// </summary>
		private static IPlaceOfWorkGrouping<IBlockSubsetInPeriod> ConvertGrouping(IScheduleResultsReader results, CreateBlockGeometryOptions.GroupingType grouping)
		{
			// The default used for unmatched enum values.
			IPlaceOfWorkGrouping <IBlockSubsetInPeriod> convertedGrouping = new GroupByPeriod(results);

			// All eleven enum members have their own case. The period default set above is reached
			// only by a value cast from an integer outside the enum.
			switch (grouping)
			{
				case CreateBlockGeometryOptions.GroupingType.Period:
					convertedGrouping = new PlaceOfWorkGrouping.BlockSubsetGrouping.GroupByPeriod(results);
					break;
				case CreateBlockGeometryOptions.GroupingType.Location:
					convertedGrouping = new PlaceOfWorkGrouping.BlockSubsetGrouping.GroupByLocation(results);
					break;
				case CreateBlockGeometryOptions.GroupingType.Group:
					// Group selects grouping by block subset, the same unit the mesh generator
					// produces meshes for.
					convertedGrouping = new GroupByBlockSubset(results);
					break;
				case CreateBlockGeometryOptions.GroupingType.Elevation:
					convertedGrouping = new PlaceOfWorkGrouping.BlockSubsetGrouping.GroupByElevation(results);
					break;
				case CreateBlockGeometryOptions.GroupingType.LocationAndPeriod:
					convertedGrouping = new PlaceOfWorkGrouping.BlockSubsetGrouping.GroupByPeriodAndLocation(results);
					break;
				case CreateBlockGeometryOptions.GroupingType.GroupAndPeriod:
					convertedGrouping = new PlaceOfWorkGrouping.BlockSubsetGrouping.GroupByPeriodAndBlockSubset(results);
					break;
				case CreateBlockGeometryOptions.GroupingType.ElevationAndPeriod:
					convertedGrouping = new PlaceOfWorkGrouping.BlockSubsetGrouping.GroupByPeriodAndElevation(results);
					break;
				case CreateBlockGeometryOptions.GroupingType.LocationAndGroup:
					convertedGrouping = new GroupByLocationAndBlockSubset(results);
					break;
				case CreateBlockGeometryOptions.GroupingType.LocationAndElevation:
					convertedGrouping = new PlaceOfWorkGrouping.BlockSubsetGrouping.GroupByLocationAndElevation(results);
					break;
				case CreateBlockGeometryOptions.GroupingType.PeriodLocationAndGroup:
					convertedGrouping = new GroupByPeriodLocationAndBlockSubset(results);
					break;
				case CreateBlockGeometryOptions.GroupingType.PeriodLocationAndElevation:
					convertedGrouping = new PlaceOfWorkGrouping.BlockSubsetGrouping.GroupByPeriodLocationAndElevation(results);
					break;
			}
			return convertedGrouping;
		}

	}
}
