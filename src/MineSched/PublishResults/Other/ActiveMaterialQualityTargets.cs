/*
 * Builds a CSV table of the schedule's quality and user-calculation targets, with one column per
 * distinct destination, measure or calculation, and material class compound, and one row per
 * period. GetQualityTargetRows first assigns column positions from the non-ratio targets, then
 * yields up to three header rows and one row of values per period. WriteCSV hands that lazily
 * produced sequence to CSVTools.SaveCSV. ShouldWrite reports whether there is anything to put in
 * the table.
 */
namespace MineSched.PublishResults.Other {
    using System.Collections.Generic;
			
	using System.IO;
	
	using System.Linq;
	using MineSched.Results.Tables;
	using MineSched.Results.Types.TargetTypes;
	using MineSched.Util.IO;
	
	public class ActiveMaterialQualityTargets {
		private readonly IScheduleResultsReader results;
		
		public ActiveMaterialQualityTargets(IScheduleResultsReader results) {
			this.results = results;
		}
		
		/// <summary>
		/// True when either the quality-target or the user-calculation-target collection has at
		/// least one entry.
		/// </summary>
		public bool ShouldWrite {
			get {
				return results.TargetTable.QualityTargets.Any() || results.TargetTable.UserCalculationTargets.Any();
			}
		}
		
		/// <summary>
		/// GetQualityTargetRows is an iterator, so no rows are built until the sequence is
		/// enumerated.
		/// </summary>
		public void WriteCSV(TextWriter writer) {
			CSVTools.SaveCSV( writer, GetQualityTargetRows() );
		}
		
		/// <summary>
		/// Any non-ratio target that is neither a QualityTarget nor a UserCalculationTarget makes
		/// GetColumnKey throw, both here and in the period loop.
		/// </summary>
		private IEnumerable<string[]> GetQualityTargetRows() {
			// header
			var targetColumnIndexes = new Dictionary<string, int>();
			var targetsByIndex = new Dictionary<int, Target>();
			// Start at column 3 because that's when targets begin
			foreach (var target in results.TargetTable.Targets.Where( t => !( t is RatioTarget) )) {
				// Targets with the same key share one column, and the first target found with that
				// key supplies its header text. For example, a key seen in periods 1 and 2 gets
				// column 3, and a second key then gets column 4.
				var key = GetColumnKey( target );
				if (!targetColumnIndexes.ContainsKey( key )) {
					var newColumnIndex = targetColumnIndexes.Count;
					// columns 0,1,2 + any existing columns
					targetColumnIndexes[key] = 3 + newColumnIndex;
					// The index here is zero-based, without the offset of 3, so the header loops
					// below read it back by col and write it to col + 3.
					targetsByIndex[newColumnIndex] = target;
				}
			}
			
			// The first three cells hold the period columns, so three keys give a row of six
			// cells.
			var headerRow = new string[3 + targetColumnIndexes.Count];
			headerRow[0] = "Period Number";
			headerRow[1] = "Start Date";
			headerRow[2] = "End Date";
			for (int col = 0; col < targetColumnIndexes.Count; col++) {
				var target = targetsByIndex[col];
				var stockpileName = "";
				if (target is QualityTarget) {
					stockpileName = ((QualityTarget)target).DestinationLocation.Name;
				} else if(target is UserCalculationTarget) {
					stockpileName = ((UserCalculationTarget)target).DestinationLocation.Name;
				}
				
				headerRow[col + 3] = stockpileName;
			}
			yield return headerRow;
			// subheader
			if (results.TargetTable.QualityTargets.Any() || results.TargetTable.UserCalculationTargets.Any()) {
				// Skip over header columns
				headerRow[0] = string.Empty;
				headerRow[1] = string.Empty;
				headerRow[2] = string.Empty;
				for (int col = 0; col < targetColumnIndexes.Count; col++) {
					var target = targetsByIndex[col];
					var measure = string.Empty;
					if (target is QualityTarget) {
						measure = ((QualityTarget)target).Measure.Name;
					} else if(target is UserCalculationTarget) {
						measure = ((UserCalculationTarget)target).UserCalculation.Name;
					}
					
					headerRow[col + 3] = measure;
				}
				yield return headerRow;
				// subheader
				{
					// Skip over header columns
					headerRow[0] = string.Empty;
					headerRow[1] = string.Empty;
					headerRow[2] = string.Empty;
					for (int col = 0; col < targetColumnIndexes.Count; col++) {
						var target = targetsByIndex[col];
						var matClassCompoundName = string.Empty;
						if (target is QualityTarget) {
							matClassCompoundName = ((QualityTarget)target).MaterialClassCompound;
						} else if(target is UserCalculationTarget) {
							matClassCompoundName = ((UserCalculationTarget)target).MaterialClassCompound;
						}
						
						headerRow[col + 3] = matClassCompoundName;
					}
					yield return headerRow;
				}
			}
			// Every cell after the first three is cleared before this period's values are filled
			// in, so a column with no target in this period stays empty.
			foreach (var period in results.PeriodTable.Periods) {
				// Initialize values
				var periodValues = headerRow;
				periodValues[0] = period.Number.ToString();
				periodValues[1] = StandardReports.StandardReports.FormatPeriodDate(results, period.StartDate);
				periodValues[2] = StandardReports.StandardReports.FormatPeriodDate(results, period.EndDate);
				for (int i = 3; i < periodValues.Length; i++) {
					periodValues[i] = string.Empty;
				}
				// Overlay with actual target values
				foreach (var target in results.TargetTable.Targets.Where(t => t.Period == period && !(t is RatioTarget)).Select(q => q)) {
					var value = 0.0;
					if (target is QualityTarget) {
						value = ((QualityTarget)target).Value;
					} else if(target is UserCalculationTarget) {
						value = ((UserCalculationTarget)target).Value;
					}
					var colIndex = targetColumnIndexes[GetColumnKey( target )];
					// The format gives at most three decimals and drops trailing zeros, so
					// 12.34567 becomes "12.346" and 5.0 becomes "5".
					periodValues[colIndex] = value.ToString( "0.###" );
				}
				yield return periodValues;
			}
		}
						
		/// <summary>
		/// Joins the destination name, the measure or calculation name, and the compound with
		/// commas. Only these three parts decide whether two targets share a column.
		/// </summary>
		private string GetColumnKey(Target target) {
			if (target is QualityTarget) {
				var q = (QualityTarget)target;
				return q.DestinationLocation.Name + "," + q.Measure.Name + "," + q.MaterialClassCompound;
			} else if (target is UserCalculationTarget) {
				var u = (UserCalculationTarget)target;
				return u.DestinationLocation.Name + "," + u.UserCalculation.Name + "," + u.MaterialClassCompound;
			} else {
				throw new System.Exception( "Unsupport target type" );
			}
		}
	}
}
