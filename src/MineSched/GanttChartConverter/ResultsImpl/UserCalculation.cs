#region

using System;

using MineSched.GanttChartConverter.Schedule;
using MineSched.Expression;
using MineSched.Results.Tables;
using MineSched.Results.Helpers.Material;

#endregion

namespace MineSched.GanttChartConverter.ResultsImpl {
    /// <summary>
    /// A class to wrap a Results.Types.UserCalculation and implement the interface IMaterialMeasure
    /// </summary>
    public class UserCalculation : IMaterialMeasure, IEquatable<IMaterialMeasure> {
        /// <summary>
        /// Wraps a results user calculation so it can be listed among material measures.
        /// </summary>
        private readonly MineSched.Results.Tables.IScheduleResultsReader resultsReader;
        private readonly MineSched.Results.Types.MaterialTypes.UserCalculation resultsUserCalculation;
        private readonly ExpressionEvaluator evaluator;

        public UserCalculation(IScheduleResultsReader resultsReader,
            MineSched.Results.Types.MaterialTypes.UserCalculation resultsUserCalculation) {
            this.resultsReader = resultsReader;
            this.resultsUserCalculation = resultsUserCalculation;
            // One evaluator is built per wrapper, bound to the reader's material table.
            evaluator = new ExpressionEvaluator(this.resultsReader.MaterialTable);
        }

        public string Name {
            get { return resultsUserCalculation.Name; }
        }

        /// <summary>
        /// Returns the results UserCalculation. You need this to add one of these IMaterialMeasures to a Gantt Chart
        /// </summary>
        public MineSched.Results.Types.MaterialTypes.UserCalculation ResultsUserCalculation {
            get { return resultsUserCalculation; }
        }

        /// <summary>
        /// <inheritdoc cref="IMaterialMeasure"/>
        /// </summary>
        public bool Equals(IMaterialMeasure other) {
            var compareTo = other as UserCalculation;
            // Equality is reference identity of the wrapped results calculation; plain material
            // measures never equal a user calculation.
            return compareTo != null && compareTo.resultsUserCalculation == resultsUserCalculation;
        }

        /// <summary>
        /// Calculates the value of the underlying user calculation for the current block and material
        /// </summary>
        /// <param name="material">What material to calculate for</param>
        public double? Evaluate(ImmutableCombinedQuantity material) {
            // Evaluation always uses the last period's number as the schedule parameter, and casts
            // the immutable quantity to the mutable type, which throws if it is a different
            // implementation.
            return evaluator.Evaluate(resultsUserCalculation.Expression, (CombinedQuantity) material,
                new ScheduleParameters(resultsReader.PeriodTable, resultsReader.PeriodTable.LastPeriod.Number));
        }

        public override string ToString() {
            return Name;
        }
    }
}
