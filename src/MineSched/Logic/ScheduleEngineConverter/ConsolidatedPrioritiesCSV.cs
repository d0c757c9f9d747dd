/*
 * Writes a CSV listing the active priority rules of a schedule definition. Write builds an
 * instance, and Go streams the rows from GetPrioritiesRows into CSVTools.SaveCSV. The first row is
 * a title row, followed by one row per active rule from the development, production and surface
 * lists, with initial rules before changes. Each row holds the location and resource wildcards,
 * date or event, delay, and the consolidated priority from the view, then one cell per priority
 * column.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Model;
using MineSched.ScheduleEngine;
using MineSched.Util.IO;

namespace MineSched.Logic.ScheduleEngineConverter
{
    internal class ConsolidatedPrioritiesCSV
    {
        private readonly TextWriter writer;
        private readonly ScheduleDefinition scheduleDefinition;
        private readonly MiningResourceView view;
        private readonly CultureInfo culture;
        /// <summary>
        /// Holds the six rule lists in a fixed order, which sets the row order; it is null when the
        /// definition is null.
        /// </summary>
        private readonly FixedBindingList<PriorityDefinition>[] priorityDefinitionLists;

        private ConsolidatedPrioritiesCSV(
            TextWriter writer,
            ScheduleDefinition scheduleDefinition,
            MiningResourceView view)
        {
            this.writer = writer;
            this.scheduleDefinition = scheduleDefinition;
            this.view = view;
            // Numbers are formatted in the current culture, so decimal separators follow the
            // machine's settings.
            culture = CultureInfo.CurrentCulture;
            // With no definition the lists stay null and only the title row is produced, with no
            // priority columns.
            if (scheduleDefinition != null)
            {
                priorityDefinitionLists = new FixedBindingList<PriorityDefinition>[]
                {
                    scheduleDefinition.DevelopmentSetup.DevelopmentInitialPriorityDefinitions,
                    scheduleDefinition.DevelopmentSetup.DevelopmentPriorityDefinitionChanges,
                    
                    scheduleDefinition.ProductionInitialPriorityDefinitions,
                    scheduleDefinition.ProductionPriorityDefinitionChanges,

                    scheduleDefinition.SurfaceInitialPriorityDefinitions,
                    scheduleDefinition.SurfacePriorityDefinitionChanges
                };

            }
        }

        public static void Write(TextWriter writer, ScheduleDefinition scheduleDefinition, MiningResourceView view)
        {
            var c = new ConsolidatedPrioritiesCSV(writer, scheduleDefinition, view);
            c.Go();
        }

        private void Go()
        {
            CSVTools.SaveCSV(writer, GetPrioritiesRows());
        }

        private IEnumerable<string[]> GetPrioritiesRows()
        {

            // One array is refilled and yielded for every row, so each row must be written before
            // the iterator moves on; a consumer that kept the arrays would see only the last row's
            // values. The row has five fixed cells plus one per priority column.
            string[] row = new string[5 + (scheduleDefinition != null ? scheduleDefinition.PriorityColumns.Count : 0)];
            yield return GetTitleRow(row);
            if (priorityDefinitionLists != null)
            {
                foreach (PriorityDefinition rule in priorityDefinitionLists.SelectMany(priorityDefinitionList => priorityDefinitionList).Where(pd => pd.Active))
                {
                    yield return PriorityDefinitionToString(rule, row);
                }
            }

        }

        private string[] GetTitleRow(string[] row)
        {
            row[0] = "Locations";
            row[1] = "Resources";
            row[2] = "Date/Event";
            row[3] = "Delay";
            row[4] = "Consolidated Priority";
            // With no definition the array has only five cells, so this loop does not run.
            for (int i = 0; i < row.Length - 5; i++)
            {
                row[5 + i] = scheduleDefinition.PriorityColumns[i];


            }

            return row;
        }

        private string[] PriorityDefinitionToString(PriorityDefinition rule, string[] row)
        {
            decimal[] priorities = rule.Priorities;
            row[0] = rule.LocationWildcard.ToString();
            row[1] = rule.ResourceWildcard.ToString();
            row[2] = rule.DateOrEvent.ToString();
            // A delay of zero or less leaves the cell blank.
            row[3] = rule.Delay > 0 ? rule.Delay.ToString(culture) : string.Empty;
            row[4] = view.GetConsolidatedPriority(priorities).ToString(culture);


            int col;
            // Priority i goes to column 5 + i, under the matching name from the title row.
            for (col = 0; col < priorities.Length; col++)
            {
                row[5 + col] = priorities[col].ToString(culture);
            }


            return row;
        }
    }
}
