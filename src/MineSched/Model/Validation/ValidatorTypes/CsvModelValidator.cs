/*
 * Loads a CSV model's table and reports missing column mappings and per-row conversion failures as
 * errors. The mass, volume and optional chainage columns are resolved once, with the optional
 * prefix. Each required column is then keyed by its "please select" message to a lookup, and each
 * lookup that resolves to nothing yields that message. Rows that pass the processing predicate are
 * then checked. The first such row with any mapped column missing yields one error per missing
 * column and ends enumeration. Otherwise each mapped cell is converted, and each failure is
 * reported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MineSched.Exceptions;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class CsvModelValidator : Validator<CSVModelSource, CsvModelValidator>
    {
        private static ProblemContext GetProblemContext(ScheduleDefinition schedule, CSVModelSource csvModel)
        {
            var summary = new FormattedString(() => ValidatorResources.CSV_MODEL_SUMMARY, csvModel.Name);
            var scheduleContext = new MineSched.Exceptions.ScheduleContext();
            return new ProblemContext(scheduleContext, csvModel, summary);
        }

        public override IEnumerable<Problem> Validate(CSVModelSource csvModel)
        {
			var table = csvModel.LoadDataTable();
	        
			//Used for later lookups
	        var prefix = (csvModel.UseColumnPrefix && !string.IsNullOrWhiteSpace(csvModel.ColumnPrefix)) ? csvModel.ColumnPrefix : string.Empty;
	        var tonModelColumn = table.Columns.Contains(prefix + csvModel.MassColumn) ? table.Columns[prefix + csvModel.MassColumn] : null;
	        var volModelColumn = table.Columns.Contains(prefix + csvModel.VolumeColumn) ? table.Columns[prefix + csvModel.VolumeColumn] : null;
	        // Chainage is optional: null when no name is configured or the prefixed name is
	        // absent.
	        var chainageColumn = !string.IsNullOrWhiteSpace(csvModel.ChainageColumn) && table.Columns.Contains(prefix + csvModel.ChainageColumn) ? table.Columns[prefix + csvModel.ChainageColumn] : null;

			var context = GetProblemContext(Schedule, csvModel);
			// Null property mappings are dropped; this deferred query is re-run each time it is
			// enumerated below.
			var validPropertyColumnMappings = csvModel.PropertyColumns.Where(c => c != null);
	        var group = new Dictionary<string, Func<CSVModelSource, DataColumn>>
	        {
		        { string.Format(ValidatorResources.CSV_MODEL_PLEASE_SELECT, csvModel.MassColumn), m => tonModelColumn },
		        { string.Format(ValidatorResources.CSV_MODEL_PLEASE_SELECT, csvModel.VolumeColumn), m => volModelColumn }
	        };
	        // The optional chainage column is asked for only when one is named.
	        if (!string.IsNullOrWhiteSpace(csvModel.ChainageColumn))
		        group[string.Format(ValidatorResources.CSV_MODEL_PLEASE_SELECT, csvModel.ChainageColumn)] = m => chainageColumn;
	        // Indexer assignment means a property whose message matches an existing key replaces
	        // that entry instead of adding a second.
	        foreach (var propertyMapping in validPropertyColumnMappings)
	        {
		        // Each lookup lambda captures this iteration's mapping.
		        var localPropertyMapping = propertyMapping;
		        var key = string.Format(ValidatorResources.CSV_MODEL_PLEASE_SELECT, localPropertyMapping.PropertyName);
		        // Property columns are looked up by their plain name, without the prefix used for
		        // mass, volume and chainage.
		        group[key] = m => table.Columns.Contains(localPropertyMapping.ColumnName) ? table.Columns[localPropertyMapping.ColumnName] : null;
	        }

	        foreach (var column in group.Where(kvp =>
	        {
				// A mapping counts as missing when its lookup returns null or a column with a
				// blank name.
				var rawColumn = kvp.Value(csvModel)?.ColumnName;
		        return string.IsNullOrWhiteSpace(rawColumn) || !table.Columns.Contains(rawColumn);
	        }))
	        {
		       // The key is already the formatted message, so it serves as the problem text.
		       yield return new Problem(context, Severity.Error, () => column.Key);
	        }

	        foreach (DataRow row in table.Rows)
	        {
		        // A blank predicate means every row is checked.
		        if (!string.IsNullOrWhiteSpace(csvModel.ProcessingPredicate) && !CSVModelSource.EvaluatePredicate(row, csvModel.ProcessingPredicate))
		        {
			        // skip row we are not processing
			        continue;
		        }

		        // Rebuilt for every row and keyed by label and resolved column. The value is the
		        // configured column name used in error text.
		        var validationMapping = new Dictionary<System.Tuple<string, DataColumn>, string>
		        {
			        { new System.Tuple<string, DataColumn>(ValidatorResources.CSV_MODEL_TONNAGE, tonModelColumn), csvModel.MassColumn },
			        { new Tuple<string, DataColumn>(ValidatorResources.CSV_MODEL_VOLUME, volModelColumn), csvModel.VolumeColumn }
		        };

				if(chainageColumn != null)
					validationMapping.Add(new Tuple<string, DataColumn>(ValidatorResources.CSV_MODEL_CHAINAGE, chainageColumn), csvModel.ChainageColumn);

				// Only writable properties without a default value are required; read-only or
				// defaulted ones are not checked.
				foreach (var property in validPropertyColumnMappings.Where(p => !p.IsReadOnly && p.DefaultValue == null))
				{
					validationMapping.Add(new Tuple<string, DataColumn>(property.PropertyName, table.Columns.Contains(property.ColumnName) ? table.Columns[property.ColumnName] : null), property.ColumnName);
				}

		        foreach (var column in validationMapping.Where(pair => pair.Key.Item2 == null).Select(pair => pair.Value))
		        {
			        yield return new Problem(context, Severity.Error, () => "Processing error: Column {0} does not exist in CSV", column);
		        }

		        // This ends the whole validation, not just the row. Column resolution is the same
		        // for every row, so the first processed row decides. A table with no processed
		        // rows skips this stage entirely.
		        if (validationMapping.Any(pair => pair.Key.Item2 == null))
		        {
			        yield break;
		        }

		        foreach (var kvp in validationMapping.Where(pair => pair.Key.Item2 != null))
		        {
			        object value = null;
			        var conversionFailed = false;
			        try
			        {
				        // Both the read and the conversion sit inside the try, so any exception
				        // counts as a failure; the converted value is discarded.
				        value = row[kvp.Key.Item2];
						CSVModelSource.ConvertColumn(kvp.Key.Item2, value);
			        }
			        catch (Exception)
			        {
				        conversionFailed = true;
			        }

			        if (conversionFailed)
			        {
				        // If the row read itself threw, value is still null in this message.
				        yield return new Problem(context, Severity.Error, () => "Processing error: {0} {1} failed to convert from {2} {3}", kvp.Key.Item1, kvp.Key.Item2.DataType.Name, kvp.Key.Item2.ColumnName, value);
			        }
		        }
	        }
        }
    }
}
