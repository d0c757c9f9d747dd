/*
 * Turns a scenario's schedule results into a bench plan geometry dataset. Process chains a mesh
 * generator into a polygon generator, then groups the polygons by period, location and elevation.
 * A dataset builder collects the groups, the generator is run, and the dataset is saved as strings
 * to the configured destination.
 */
using System;
using MineSched.Logic.Outputs.CreateGeometry.GeometryGeneration;
using MineSched.Logic.Outputs.CreateGeometry.GeometryToDataset;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGrouping;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Results.Tables;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;
using SharedGeometryModelWrapper;

namespace MineSched.Logic.Outputs.CreateGeometry
{
	public class CreateBenchPlanGeometryOptions
	{
		/// <summary>
		/// Scales default to 1.0, so only the destination has to be supplied.
		/// </summary>
		public CreateBenchPlanGeometryOptions(IGeometrySource destination)
		{
			ScaleX = 1.0;
			ScaleY = 1.0;
			ScaleZ = 1.0;
			Destination = destination;
		}

		public double ScaleX { get; set; }
		public double ScaleY { get; set; }
		public double ScaleZ { get; set; }
		public IGeometrySource Destination { get; set; }
	}

	public class CreateBenchPlanGeometry
	{
		public readonly CreateBenchPlanGeometryOptions Options;

		public CreateBenchPlanGeometry(CreateBenchPlanGeometryOptions options)
		{
			Options = options;
		}

		/// <summary>
		/// segmentVisitor is optional and is passed unchanged to the dataset builder.
		/// </summary>
		public void Process(Scenario scenario, IProgressFeedback progress, Action<IBlockSubsetInPeriod, StringHelper, SegmentHelper> segmentVisitor = null)
		{
			var meshGenerator = new BlockSubsetMeshInPeriodGenerator(scenario.ResultsReader, progress, SchedulingHelper.EnsureTrashPath(scenario, "CreateBenchPlanGeometry"), Options.ScaleX, Options.ScaleY, Options.ScaleZ);

			var polygonGenerator = new BlockSubsetPolygonInPeriodGenerator(meshGenerator);

			IPlaceOfWorkGrouping<IBlockSubsetInPeriod> grouping = new PlaceOfWorkGrouping.BlockSubsetGrouping.GroupByPeriodLocationAndElevation(scenario.ResultsReader);

			var dataCreatorOptions = new GeometryToDataset.BlockSubsetPolygon2DToDataSetOptions(grouping, "CreateBenchPlansDataSet");
			var dataCreator = new BlockSubsetPolygon2DToDataSet(dataCreatorOptions, segmentVisitor);

			// The builder is subscribed before Generate runs, so it is attached when polygons
			// start to flow; the dataset is saved only after Generate returns.
			polygonGenerator.Subscribe(dataCreator);

			meshGenerator.Generate();

			dataCreator.DataSet.Save(Options.Destination, GeometryDataType.StringType);
		}
	}
}
