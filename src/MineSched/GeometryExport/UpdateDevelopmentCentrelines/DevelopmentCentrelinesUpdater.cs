/*
 * Writes schedule results onto the centreline segments of a geometry data set. Process first
 * validates the options, then builds a lookup from development location name to segment by asking
 * the configured mapper about every segment of every string. It then walks the developments mined
 * in each period. For each one whose location has a segment, it runs every value mapping: a value
 * provider computes a value from the mined development, and its paired segment updater writes that
 * value to the segment. Messages, warnings and errors go to the progress feedback, and Start and
 * End bracket the run only when validation passes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using MineSched.Results.Helpers;
using MineSched.GeometryExport.UpdateDevelopmentCentrelines.ValueProvider;
using MineSched.GeometryExport.UpdateDevelopmentCentrelines.SegmentUpdater;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using SharedGeometryModelWrapper;
using MineSched.Results.Tables;

namespace MineSched.GeometryExport.UpdateDevelopmentCentrelines
{
	public class DevelopmentCentrelinesUpdater
	{
		/// <summary>
		/// Pairs one value source with one segment writer; every pair in Options.ValueMappings is
		/// applied, in list order, to each matched development.
		/// </summary>
		public class ValueToSegmentUpdater
		{
			public readonly IDevelopmentCentrelineValueProvider ValueProvider;
			public readonly IDevelopmentCentrelineSegmentUpdater Updater;

			public ValueToSegmentUpdater (IDevelopmentCentrelineValueProvider vp, IDevelopmentCentrelineSegmentUpdater u)
			{
				this.ValueProvider = vp;
				this.Updater = u;
			}
		}

		/// <summary>
		/// Inputs for Process; ValueMappings starts empty, in which case matched developments are
		/// visited but nothing is written.
		/// </summary>
		public class Options
		{
			public IScheduleResultsReader Results { get; set; }
			public DataSetHelper DataSet { get; set; }
			public ISegmentToDevelopmentLocationMapper SegmentMapping { get; set; }
			public readonly List<ValueToSegmentUpdater> ValueMappings = new List<ValueToSegmentUpdater> ();
		}

		public interface IProgressFeedback
		{
			void Message (Expression<Func<string>> key, params object[] args);
			void Warning (Expression<Func<string>> key, params object[] args);
			void Error (Expression<Func<string>> key, params object[] args);

			void Start ();
			void Update (double percentComplete);
			void End ();
		}

		public interface ISegmentToDevelopmentLocationMapper
		{
			DevelopmentLocation Get (SegmentHelper segment);
		}

		/// <summary>
		/// Feedback sink whose members all do nothing, for callers that need no progress reporting.
		/// </summary>
		public class NoProgress : IProgressFeedback
		{
			public void Message (Expression<Func<string>> key, params object[] args) {
			}

			public void Warning (Expression<Func<string>> key, params object[] args) {
			}

			public void Error (Expression<Func<string>> key, params object[] args) {
			}

			public void Start () {
			}

			public void Update (double percentComplete) {
			}

			public void End () {
			}
		}

		private struct SegmentAndLocation
		{
			public readonly StringHelper String;
			public readonly SegmentHelper Segment;
			public readonly DevelopmentLocation Location;

			public SegmentAndLocation (StringHelper str, SegmentHelper seg, DevelopmentLocation location)
			{
				String = str;
				Segment = seg;
				Location = location;
			}
		}

		public void Process(Options options, IProgressFeedback progress){
			if (ValidateOptions(options, progress)) {
				progress.Start();
				progress.Message(() => Resources.Analysing_Geometry);
				var segmentsToMap = GetSegmentToLocationMappings(options.SegmentMapping, options.DataSet, progress);
				progress.Message(() => Resources.Processing_Started);

				var progression = new DevelopmentProgress(options.Results);
				// Location names already warned about, so each missing location is reported once
				// however many periods it appears in.
				var unmatchedLocations = new HashSet<string>();
				var developmentsByPeriod = progression.OrderByPeriod(options.Results.PeriodTable.FirstPeriod.Number, options.Results.PeriodTable.LastPeriod.Number);
				// we will update the progress meter when we are about to process the first development in the next period
				Period curPeriod = null;
				foreach (DevelopmentProgress.DevelopmentMinedInPeriod minedInPeriod in developmentsByPeriod) {
					if (curPeriod == null) {
						curPeriod = minedInPeriod.Period;
					}

					// Entering a new period: report the one just finished and set the meter to its
					// number over the period count, e.g. period 3 of 12 gives 0.25.
					if (curPeriod != minedInPeriod.Period) {
						progress.Message(() => Resources.Period_Complete, curPeriod.Number);
						progress.Update((((double)curPeriod.Number / (double)options.Results.PeriodTable.Periods.Count())));

						curPeriod = minedInPeriod.Period;
					}

					string locationName = minedInPeriod.Location.Name;
					SegmentAndLocation segmentAndLocation;
					if (segmentsToMap.TryGetValue(locationName, out segmentAndLocation)) {
						ApplyValueMappings(options.ValueMappings, segmentAndLocation, minedInPeriod, progress);
					}else if (!unmatchedLocations.Contains(locationName)) {
						progress.Warning(() => Resources.Segment_Not_Found_For_Development_Location, locationName);
						unmatchedLocations.Add(locationName);
					}
				}
				progress.Message(() => Resources.Processing_Finished);
				progress.End();
			}
		}

		/// <summary>
		/// Scans every segment of every string; segNum is the segment's index within its own string
		/// and restarts at 0 for each string, so warnings identify a segment by string name plus
		/// index. A segment the mapper returns null for is warned about and skipped. Dictionary.Add
		/// throws if two segments map to locations with the same name, which aborts Process.
		/// </summary>
		private IDictionary<string, SegmentAndLocation> GetSegmentToLocationMappings(ISegmentToDevelopmentLocationMapper segmentMapping, DataSetHelper dataSet, IProgressFeedback progress){
			Dictionary<string, SegmentAndLocation> result = new Dictionary<string, SegmentAndLocation> ();

			foreach (var s in dataSet.Strings) {
				int segNum = 0;
				foreach (var seg in s.Segments) {
					var loc = segmentMapping.Get(seg);
					if (loc != null) {
						result.Add(loc.Name, new SegmentAndLocation(s, seg, loc));
					} else {
						progress.Warning(() => Resources.Development_Location_Not_Found_For_Segment, s.Name, segNum);
					}
					segNum += 1;
				}
			}

			return result;
		}

		/// <summary>
		/// Each mapping is tried on its own: any exception from the provider or updater is reported
		/// as an error naming the location, and the loop moves on to the next mapping.
		/// </summary>
		private void ApplyValueMappings(IEnumerable<ValueToSegmentUpdater> mappings, SegmentAndLocation segmentAndLocation, DevelopmentProgress.DevelopmentMinedInPeriod minedInPeriod, IProgressFeedback progress){
			foreach (var m in mappings) {
				try {
					var v = m.ValueProvider.GetValue (minedInPeriod);
					m.Updater.Apply (segmentAndLocation.Segment, v);
				} catch (Exception) {
					progress.Error(() => Resources.Unable_To_Apply_Values_To_Segment, segmentAndLocation.Location.Name);
				}
			}
		}

		/// <summary>
		/// Checks only that DataSet is set; when it is not, Process reports the error and returns
		/// without calling Start or End.
		/// </summary>
		private static bool ValidateOptions (Options options, IProgressFeedback progress) {
			bool isValid = true;

			if (options.DataSet == null) {
				progress.Error (() => Resources.Invalid_Data_Source);
				isValid = false;
			}

			return isValid;
		}
	}
}
