/*
 * Checks three things: the material formula parser against a small quantity table, how user
 * calculations that read other calculations are evaluated, and how the contexts of a chain of
 * schedule exceptions merge. MaterialTable is both the checker that decides which names a formula
 * may use and the context the formula is evaluated against, so the same two quantities govern
 * parsing and evaluation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Expression;
using MineSched.Results;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;
using Xunit;

namespace MineSched.Tests
{
    public class ExpressionAndContextTests
    {
        /// <summary>
        /// One material's quantities by name, as the program's evaluator hands them to a formula.
        /// </summary>
        private class MaterialTable : IMaterialExpressionChecker, IMaterialExpressionContext
        {
            /// <summary>
            /// Keys compare without regard to case, so the formula's "Cu" and "mass" find CU and
            /// MASS. Only these two names exist, so any other name is an unknown quantity.
            /// </summary>
            private readonly Dictionary<string, double> values = new Dictionary<string, double>(StringComparer.InvariantCultureIgnoreCase)
            {
                { "MASS", 300 }, { "CU", 1.5 }
            };

            public bool HasQuantity(string name) => values.ContainsKey(name);

            /// <summary>
            /// Returns null rather than throwing for a missing name, which keeps an absent quantity
            /// apart from one that is zero.
            /// </summary>
            public double? GetQuantity(string name) => values.TryGetValue(name, out var value) ? value : (double?)null;
        }

        [Fact]
        public void FormulaWithQualitiesAndFunctionsEvaluatesAgainstTheMaterial()
        {
            var table = new MaterialTable();
            // Passing the table as the checker makes Create vet every name in the formula. The
            // material it is evaluated against is assigned separately below.
            IMaterialExpression expression = MaterialExpressionFactory.Create("floor(Cu * mass / 7) + log(exp(2)) + int(-2.7) + iif(CU > 1, 1, 0)", table);

            Assert.False(expression.HasErrors());
            // Sets the same table as the material the formula is evaluated against.
            expression.CurrentContainer = table;
            // floor(64.28) + 2 - 2 + 1
            Assert.Equal(65.0, Convert.ToDouble(expression.Evaluate()), 9);
        }

        [Fact]
        public void CheckerRejectsUnknownNamesFunctionsAndOperators()
        {
            var table = new MaterialTable();

            // For an unknown name, function or operator, Create returns null rather than an
            // expression with errors. GOLD is not in the table, round is refused, abs fails
            // through its argument, and ** is not accepted.
            Assert.Null(MaterialExpressionFactory.Create("CU * GOLD", table));
            Assert.Null(MaterialExpressionFactory.Create("round(CU)", table));
            Assert.Null(MaterialExpressionFactory.Create("abs(GOLD)", table));
            Assert.Null(MaterialExpressionFactory.Create("CU ** 2", table));
            // An unbalanced bracket behaves differently: Create still returns an expression, which
            // reports the problem through HasErrors.
            Assert.True(MaterialExpressionFactory.Create("CU * (MASS", table).HasErrors());
        }

        [Fact]
        public void UserCalculationReadByAnotherTakesThePeriodOfTheOuterOne()
        {
            // TOTAL reads PER_PERIOD, which reads PERIOD. Both calculations are handed to the
            // evaluator, which resolves the inner one by name.
            var total = new UserCalculation("TOTAL", "PER_PERIOD + 1");
            var evaluator = new ExpressionEvaluator(new Quality[0], new NumericUserParameter[0],
                new[] { new UserCalculation("PER_PERIOD", "PERIOD * 2"), total });

            // In period 3 PER_PERIOD is 6, so TOTAL is 7.
            var period3 = new ScheduleParameters(ScheduleResultsFactory.CreateScheduleResults().Reader.PeriodTable, 3);
            // An empty CombinedQuantity is enough because neither formula reads a material
            // quantity; only the period parameter matters.
            Assert.Equal(7.0, evaluator.Evaluate(total, new CombinedQuantity(), period3));
        }

        [Fact]
        public void ContextsOfAnErrorChainMergeWithoutRepeats()
        {
            // The message is built from the delegate and the argument, giving the text checked
            // below.
            var inner = new MineSchedException(new ScheduleContext { StockpileLocations = { "ROM" }, MaterialClasses = { "Ore" } },
                () => "Weight below zero for stockpile {0}", "ROM");
            var outer = new UserHandleableException(inner, new ScheduleContext { MaterialClasses = { "Ore", "Waste" }, Categories = ScheduleContext.Category.Production },
                () => "Scheduling failed");
            // Categories is a flag set, so or-ing adds Calendars while keeping the outer context's
            // Production.
            outer.ErrorInfo.Categories |= ScheduleContext.Category.Calendars;

            // Merge unions the lists across both contexts and ors the category flags together. Ore
            // is in both but comes out once, Waste comes only from the outer context, and ROM
            // comes only from the inner one.
            ScheduleContext merged = ScheduleContext.Merge(new[] { outer, inner }.Select(e => e.ErrorInfo));

            Assert.Equal("Weight below zero for stockpile ROM", inner.Message);
            Assert.Equal(new[] { "Ore", "Waste" }, merged.MaterialClasses);
            Assert.Equal(new[] { "ROM" }, merged.StockpileLocations);
            // DecomposeCategoryFlags splits the combined value back into single flags, here in the
            // order Calendars then Production.
            Assert.Equal(new[] { ScheduleContext.Category.Calendars, ScheduleContext.Category.Production },
                ScheduleContext.DecomposeCategoryFlags(merged.Categories).ToArray());
            Assert.True(merged.HasData);
            // An exception made without a context carries an empty one, so merging it alone yields
            // no data.
            Assert.False(ScheduleContext.Merge(new[] { new MineSchedException(() => "plain").ErrorInfo }).HasData);
        }
    }
}
