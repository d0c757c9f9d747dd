/*
 * Configures and runs a centreline update for GEMS tunnel geometry. The constructor creates the
 * shared Options, with this object as the segment-to-location mapper and the given schedule
 * results. The Add methods append value mappings, each pairing a value provider with a
 * GEMSTunnelFieldUpdater for the named field. Process then loads the data set from the geometry
 * source into the same Options and hands them to a new DevelopmentCentrelinesUpdater, so mappings
 * must be added before Process is called.
 */
using System;
using System.Linq;
using MineSched.Results.Tables;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.GeometryExport.UpdateDevelopmentCentrelines.ValueProvider;
using MineSched.GeometryExport.UpdateDevelopmentCentrelines.SegmentUpdater;
using SharedGeometryModelWrapper;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util.Shared.Geometry;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.GeometryExport.UpdateDevelopmentCentrelines
{
	public class GEMSTunnelUpdater : DevelopmentCentrelinesUpdater.ISegmentToDevelopmentLocationMapper
	{
		private readonly DevelopmentCentrelinesUpdater.Options options;
		/// <summary>
		/// Created on first use, so user parameter values are only built from the results if a text
		/// user parameter mapping is added.
		/// </summary>
		private readonly Lazy<MiningLocationUserParameterValues> parameterValues;

		public GEMSTunnelUpdater(IScheduleResultsReader results){
			options = new DevelopmentCentrelinesUpdater.Options {
				SegmentMapping = this,
				Results = results
			};
			parameterValues = new Lazy<MiningLocationUserParameterValues> (() => new MiningLocationUserParameterValues (results));
		}

		public IScheduleResultsReader Results { get { return options.Results; } }

		public void AddLengthToMapping(string fieldName){
			AddValueMapping (fieldName, new LengthTo ());
		}

		public void AddLengthFromMapping(string fieldName){
			AddValueMapping (fieldName, new LengthFrom ());
		}

		public void AddPeriodMapping(string fieldName){
			AddValueMapping (fieldName, new PeriodNumber ());
		}

		public void AddTextUserParameterMapping(string fieldName, TextUserParameter userParameter){
			var v = new LocationTextUserParameter (parameterValues.Value);
			v.UserParameter = userParameter;
			AddValueMapping (fieldName, v);
		}

		/// <summary>
		/// Looks the parameter up by name, ignoring case under the current culture; the first match
		/// wins, and an unknown name throws ArgumentException before anything is added.
		/// </summary>
		public void AddTextUserParameterMapping(string fieldName, string userParameterName){
			var t = options.Results.MaterialTable.TextUserParameters.FirstOrDefault (p => p.Name.Equals (userParameterName, StringComparison.CurrentCultureIgnoreCase));
			if (t == null)
				throw new ArgumentException (string.Format ("Text user parameter {0} must be defined in schedule results", userParameterName));
			AddTextUserParameterMapping (fieldName, t);
		}

		public void AddMaterialMeasureMined(string fieldName, Results.Helpers.Material.MaterialClassSubset materialClasses, MaterialMeasure measure){
			var v = new MaterialMeasureRemoved ();
			v.MaterialClasses = materialClasses;
			v.Measure = measure;
			AddValueMapping (fieldName, v);
		}

		/// <summary>
		/// Uses every material in the material table as the class subset.
		/// </summary>
		public void AddMaterialMeasureMined(string fieldName, MaterialMeasure measure){
			AddMaterialMeasureMined (fieldName, options.Results.MaterialTable.AllMaterials (), measure);
		}

		/// <summary>
		/// Same case-insensitive, first-match lookup as for text user parameters, but over material
		/// measures.
		/// </summary>
		public void AddMaterialMeasureMined(string fieldName, string measureName){
			var m = options.Results.MaterialTable.MaterialMeasures.FirstOrDefault (x => x.Name.Equals (measureName, StringComparison.CurrentCultureIgnoreCase));
			if (m == null)
				throw new ArgumentException (string.Format ("Measure {0} must be defined in schedule results", measureName));
			AddMaterialMeasureMined (fieldName, m);
		}

		/// <summary>
		/// Each call replaces Options.DataSet but keeps the accumulated value mappings, so a second
		/// call reapplies them all to the new source.
		/// </summary>
		public void Process(GemsGeometrySource source, DevelopmentCentrelinesUpdater.IProgressFeedback progress){
			var u = new DevelopmentCentrelinesUpdater ();
			options.DataSet = GetDataSet (source);
			u.Process (options, progress);
		}

		private void AddValueMapping(string fieldName, IDevelopmentCentrelineValueProvider valueProvider){
			options.ValueMappings.Add (new DevelopmentCentrelinesUpdater.ValueToSegmentUpdater (valueProvider, new GEMSTunnelFieldUpdater (fieldName)));
		}

		/// <summary>
		/// Loads with the source's final address and filters; any load failure is rethrown as
		/// UnableToLoadGEMSTunnelsException carrying the source, so callers see one exception type.
		/// </summary>
		private static DataSetHelper GetDataSet(GemsGeometrySource source){
			GeometryModelManager.Initialize ();
			//this sorta doesn't work. GetDataSet returns a DataSetHelper that checks for the guid, not the path
			//	and the path is really what we want to use. so we'll have to Remove the result and then only get it
			//	again to ensure it has been loaded with our local (absolute) path, rather than getting the one
			//	with the guid. worhk-arounds suck.
			DataSetHelper result = DataSetManager.GetDataSet (GeometrySourceFactory.ToAbsolutePathSerialized(source), true);
			DataSetManager.RemoveDataSet(result);
			result = DataSetManager.GetDataSet (GeometrySourceFactory.ToAbsolutePathSerialized(source), true);
			result.TransactionLimit = 1;

			try{
				result.Load (source.FinalAddress, source.Filters);
			}catch (Exception ex){
				throw new UnableToLoadGEMSTunnelsException (ex, source);
			}

			return result;
		}

		#region ISegmentToDevelopmentLocationMapper implementation

		public DevelopmentLocation Get (SegmentHelper segment)
		{
			throw new NotImplementedException("Schedule results need to be enhanced to store GEMS tunnel index, and then a map between segments and development locations can be implemented");
		}

		#endregion
	}
}
