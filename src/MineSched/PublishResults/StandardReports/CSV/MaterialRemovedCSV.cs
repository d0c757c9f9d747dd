/*
 * Writes a CSV of the material moved in each period from each source location, with one row for
 * each material class and one column for each material measure. GetRemovedMaterialRows yields the
 * header and then the data rows lazily, and WriteRemovedMaterial streams them into a UTF-8 file
 * through CSVTools.SaveCSV.
 */
using System;
using System.Linq;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Types;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util;
using MineSched.Util.IO;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.PublishResults.StandardReports.CSV
{
	/// <summary>
	/// CSV of material removed.
	/// </summary>
	class MaterialRemovedCSV
	{
		readonly IScheduleResultsReader results;
		readonly IFormatProvider formatProvider;

		public MaterialRemovedCSV( IScheduleResultsReader results, IFormatProvider formatProvider )
		{
			this.results = results;
			this.formatProvider = formatProvider;
		}

		public void WriteRemovedMaterial( ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo )
		{
			// The writer is disposed only after SaveCSV has pulled every row, so the period filter
			// and grouping run while the file is open.
			using (var writer = fileSystem.GetTextWriter(path, TextWriterMode.Create, Encoding.UTF8))
				CSVTools.SaveCSV( writer, GetRemovedMaterialRows( periodFrom, periodTo ));
		}

		private IEnumerable<string[]> GetRemovedMaterialRows( int periodFrom, int periodTo )
		{
			IMaterialTableReader materialTable = results.MaterialTable;

			List<String> headerRow = new List<string>();
			headerRow.Add( "Period Number" );
			headerRow.Add( "Source" );
			headerRow.Add( "Material" );
			foreach (var measure in materialTable.MaterialMeasures)
				headerRow.Add( measure.Name );

			// The header array is reused and overwritten for every data row, so each yielded row
			// must be written before the next one is requested.
			String[] row = headerRow.ToArray();

			// Only periods from periodFrom to periodTo inclusive are kept; GroupBy keeps
			// first-seen order, so groups come out in ascending period and, within a period, in
			// source-name order.
			yield return row;

			// Order by period.
			var orderedRecords = results.MaterialMovementTable.MaterialMovement.Select( record => new { record = record, period = record.Period.Number } )
				.Where( a => (a.period >= periodFrom) && (a.period <= periodTo) ).OrderBy( a => a.period ).Select( a => a.record );

			// Then group by period
			var byPeriod = orderedRecords.GroupBy( a => a.Period, a => a );

			var periodGroups = byPeriod.Select( periodGroup =>
				new
				{
					Period = periodGroup.Key,
					SourceGroups = periodGroup.OrderBy(record => record.SourceLocation.Name).GroupBy(record => record.SourceLocation, record => record).Select(sourceGroup =>
						new
						{
							Source = sourceGroup.Key,
							Records = new MaterialMovementContainer(sourceGroup),
						}),
				});

			foreach (var periodGroup in periodGroups)
			{
				foreach (var sourceGroup in periodGroup.SourceGroups)
				{
					int i = 0;
					CombinedQuantity materialMoved = sourceGroup.Records.MaterialMoved;

					row[i++] = periodGroup.Period.Number.ToString(formatProvider);
					row[i++] = sourceGroup.Source.Name;

					// Material columns start at index 2, and i is reset there for each class so
					// measures always land in the same columns.
					int offset = i;

					foreach ( var materialClass in materialTable.MaterialClasses )
					{
						i = offset;

						row[i++] = materialClass.Name;

						// Only write the row if the quantity is non-zero.
						if (!(materialMoved[materialClass, StandardMeasure.Volume].Value > 0.0001))
							continue;

						foreach (var measure in materialTable.MaterialMeasures)
							row[i++] = materialMoved[materialClass, measure].Value.ToString("F3", formatProvider);

						yield return row;
					}
				}
			}
		}

		/// <summary>
		/// Returns the class's removed volume over the total volume left plus removed, e.g. 60
		/// left, 40 removed with 10 of the class gives 10/100 = 0.1; a total of 0.0001 or less
		/// gives 0.
		/// </summary>
		private double CalculateFraction( CombinedQuantity whatsLeft, CombinedQuantity amountRemoved, MaterialClass materialClass )
		{
			double total = whatsLeft[StandardMeasure.Volume].Value + amountRemoved[StandardMeasure.Volume].Value;
			double oreFraction = amountRemoved[materialClass, StandardMeasure.Volume].Value;
			if (total > 0.0001)
				return oreFraction / total;
			else
				return 0;
		}
	}
}
