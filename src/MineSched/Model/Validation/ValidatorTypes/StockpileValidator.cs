/*
 * Validates the starting balances of an active stockpile and yields a problem for each bad entry.
 * Validate returns nothing for an inactive stockpile or one without starting balances. Otherwise
 * CheckStartBalances dispatches on the balance source: explicit table rows, or a CSV file whose
 * path is resolved against the scenario working directory. Each row's material class and measure
 * are checked, and for CSV rows the value must also parse as a number. Class names come from the
 * grid models when any geological model is a grid model, and otherwise from the schedule's class
 * lookup, which also accepts a class's model value. Measures are MASS, VOLUME, LENGTH, a defined
 * quality, or a numeric user parameter.
 */
using MineSched.Expression;
using MineSched.Exceptions;
using MineSched.Model;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Util.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace MineSched.Model.Validation.ValidatorTypes
{
    /// <summary>
    /// Validator for stockpile definitions
    /// </summary>
    public class StockpileValidator : Validator<StockpileDefinition, StockpileValidator>
    {
        // <summary>
        /// Provides the problem context for a given problem and stockpile
        /// </summary>
        private static ProblemContext GetProblemContext(ScheduleDefinition schedule, StockpileDefinition stockpileDefinition)
        {
            FormattedString formattedString = new FormattedString(() => ValidatorResources.STOCKPILE_SUMMARY, stockpileDefinition.Name);
            // The stockpile's own name is listed as the only stockpile location in the context.
            MineSched.Exceptions.ScheduleContext scheduleContext = new MineSched.Exceptions.ScheduleContext { StockpileLocations = { stockpileDefinition.Name } };

            return new ProblemContext(
                scheduleContext,
                stockpileDefinition,
                formattedString);
        }
        /// <inheritdoc />
        public override IEnumerable<Problem> Validate(StockpileDefinition stockpileDefinition)
        {
            // An inactive stockpile yields no problems, even if its starting balance data is
            // broken.
            if (stockpileDefinition.Active)
            {
                var problemContext = GetProblemContext(Schedule, stockpileDefinition);

                // None skips all checks; CheckStartBalances handles only Table and CSV, so any
                // other value also yields nothing.
                if (stockpileDefinition.UseStartingBalances != StockpileDefinition.StartingBalanceEnum.None)
                {
                    foreach (var problem in this.CheckStartBalances(problemContext, stockpileDefinition))
                    {
                        yield return problem;
                    }
                }
            }
        }
        /// <summary>
        /// Checks whether the source data used for starting balances as defined by the .ExplicitBalances member is valid
        /// </summary>
        private IEnumerable<Problem> CheckStartBalancesTable(ProblemContext problemContext, StockpileDefinition stockpileDefinition)
        {
            // Each row is checked independently, and one row can yield both a class error and a
            // measure error.
            foreach (var stockpileBalance in stockpileDefinition.StartingBalances)
            {
                if (!this.IsMaterialClass(stockpileBalance.MaterialClass))
                {
                    // The error lists every accepted class name joined with "and", taken from the
                    // same source IsMaterialClass uses.
                    yield return new Problem(
                        problemContext,
                        Severity.Error,
                        () => ValidatorResources.STOCKPILE_STARTING_BALANCES_INVALID_MATERIAL_CLASS,
                        stockpileBalance.MaterialClass, ValidatorHelper.FormatWordSeries(this.GetMaterialClassNames(), "and"));
                }

                // note: a match in either port or quality will match both (when the 'port' is a quality)
                if (!this.IsMaterialMeasure(stockpileBalance.MaterialQuality))
                {
                    yield return new Problem(
                        problemContext,
                        Severity.Error,
                        () => ValidatorResources.STOCKPILE_STARTING_BALANCES_INVALID_MATERIAL_MEASURE,
                        stockpileBalance.MaterialQuality);
                }
            }
        }

        private IEnumerable<Problem> CheckStartBalancesCSVFile(ProblemContext problemContext, StockpileDefinition stockpileDefinition)
        {
            // The file is read as UTF-8 into a jagged array with one string array per row, from
            // the same absolute path that FileExists tested.
            string[][] csvArray = CSVTools.LoadCSVAsArray(GetAbsolutePath(stockpileDefinition.StartingBalancesCSV), Encoding.UTF8);

            if (csvArray.Count() > 0)
            {
                for (int i = 0; i < csvArray.Count(); ++i)
                {
                    // Rows with fewer than four cells, or whose first cell is exactly "#", are
                    // skipped without any problem; extra cells beyond the fourth are ignored.
                    if (csvArray[i].Length >= 4 && csvArray[i][0] != "#")
                    {
                        var location = csvArray[i][0];
                        var materialClass = csvArray[i][1];
                        var materialQuality = csvArray[i][2];
                        var value = csvArray[i][3];
                        // Row numbers are 1-based and count skipped rows, so index 0 is reported
                        // as row 1 and matches the line the user sees in the file.
                        var rowNumber = i + 1;

                        // Rows naming any other location are ignored, so one CSV file can hold
                        // balances for several locations.
                        if (location == stockpileDefinition.Name)
                        {
                            if (!this.IsMaterialClass(materialClass))
                            {
                                yield return new Problem(
                                    problemContext,
                                    Severity.Error,
                                    () => ValidatorResources.STOCKPILE_STARTING_BALANCES_CSV_INVALID_MATERIAL_CLASS,
                                    stockpileDefinition.StartingBalancesCSV.Value, materialClass, rowNumber, ValidatorHelper.FormatWordSeries(this.GetMaterialClassNames(), "and"));
                            }

                            // note: a match in either port or quality will match both (when the 'port' is a quality)
                            if (!this.IsMaterialMeasure(materialQuality))
                            {
                                yield return new Problem(
                                    problemContext,
                                    Severity.Error,
                                    () => ValidatorResources.STOCKPILE_STARTING_BALANCES_CSV_INVALID_MATERIAL_MEASURE,
                                    stockpileDefinition.StartingBalancesCSV.Value, materialQuality, rowNumber);
                            }

                            double testDouble = 0;
                            // The value must be non-empty and parse as a double under TryParse's
                            // default culture rules; the parsed number itself is not used.
                            if (String.IsNullOrEmpty(value) || !Double.TryParse(value, out testDouble))
                            {
                                yield return new Problem(
                                    problemContext,
                                    Severity.Error,
                                    () => ValidatorResources.STOCKPILE_STARTING_BALANCES_CSV_INVALID_VALUE,
                                    stockpileDefinition.StartingBalancesCSV.Value, value, materialQuality, rowNumber);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Performs validation checks on the supplied start balances definition
        /// </summary>
        private IEnumerable<Problem> CheckStartBalances(ProblemContext problemContext, StockpileDefinition stockpileDefinition)
        {
            if (stockpileDefinition.UseStartingBalances == StockpileDefinition.StartingBalanceEnum.Table)
            {
                foreach (Problem problem in CheckStartBalancesTable(problemContext, stockpileDefinition))
                {
                    yield return problem;
                }
            }
            else if (stockpileDefinition.UseStartingBalances == StockpileDefinition.StartingBalanceEnum.CSV)
            {
                // An unset file name is only a warning, and no file access is attempted.
                if (stockpileDefinition.StartingBalancesCSV.Value == String.Empty)
                {
                    yield return new Problem(
                        problemContext,
                        Severity.Warning,
                        () => ValidatorResources.STOCKPILE_STARTING_BALANCES_CSV_NOT_DEFINED);
                }
                else
                {
                    // The error names the absolute path, so the user can see where the file was
                    // looked for.
                    if (!FileExists(stockpileDefinition.StartingBalancesCSV))
                    {
                        yield return new Problem(
                            problemContext,
                            Severity.Error,
                            () => ValidatorResources.STOCKPILE_STARTING_BALANCES_CSV_NOT_FOUND,
                            GetAbsolutePath(stockpileDefinition.StartingBalancesCSV));
                    }
                    else
                    {
                        foreach (Problem problem in CheckStartBalancesCSVFile(problemContext, stockpileDefinition))
	                    {
                            yield return problem;
	                    }
                    }
                }
            }
        }

        private string GetAbsolutePath(FileReference fileReference)
        {
            // A relative file reference is resolved against the scenario's working directory.
            return fileReference.GetAbsolutePath((string)Scenario.WorkingDirectory);
        }

        private bool FileExists(FileReference fileReference)
        {
            return System.IO.File.Exists(GetAbsolutePath(fileReference));
        }

        private IEnumerable<string> GetMaterialClassNames()
        {
            // With grid models, the names come from the grid models rather than from the
            // schedule's class lookup.
            if (AreGridModelsUsed())
            {
                return Schedule.GetGridModelMaterialClassNames();
            }
            return Schedule.MaterialClassesLookup.Keys;
        }

        private bool IsMaterialClass(string materialClassNameOrValue)
        {
            if (AreGridModelsUsed())
            {
                return IsMaterialClassName(materialClassNameOrValue);
            }
            // Without grid models, a row may give either a class name or its model value, since
            // both are accepted.
            return IsMaterialClassName(materialClassNameOrValue) || IsMaterialClassValue(materialClassNameOrValue);
        }

        private bool IsMaterialClassName(string materialClassName)
        {
            if (AreGridModelsUsed())
            {
                return IsGridModelMaterialClassName(materialClassName);
            }
            return Schedule.MaterialClassesLookup.ContainsKey(materialClassName);
        }

        private bool AreGridModelsUsed()
        {
            // A single grid model source among the geological models is enough to switch every
            // class lookup to grid model names; this is re-evaluated on each call.
            return Schedule.GeologicalModels.OfType<GridModelSource>().Any();
        }

        /// <summary>
        /// Filled on first use and kept for the life of this validator instance, so later changes
        /// to the grid models are not seen.
        /// </summary>
        private HashSet<string> gridModelMaterialClassNames = null;
        private bool IsGridModelMaterialClassName(string materialClassName)
        {
            if (gridModelMaterialClassNames == null)
            {
                gridModelMaterialClassNames = Schedule.GetGridModelMaterialClassNames();
            }
            return gridModelMaterialClassNames.Contains(materialClassName);
        }

        /// <summary>
        /// A linear scan with exact, case-sensitive string comparison against each class's model
        /// value.
        /// </summary>
        private bool IsMaterialClassValue(string materialClassValue)
        {
            foreach (var materialClass in Schedule.MaterialClasses)
            {
                if (materialClass.ModelValue == materialClassValue)
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsMaterialMeasure(string measureName)
        {
            // The three built-in measure names match case-sensitively, so "mass" is accepted only
            // if a quality or parameter has that exact name.
            return (
                measureName == "MASS" ||
                measureName == "VOLUME" ||
                measureName == "LENGTH" ||
                Schedule.MaterialQualityDefinitionsLookup.ContainsKey(measureName) ||
                IsNumericUserParameter(measureName));
        }

        private bool IsNumericUserParameter(string measureName)
        {
            INamedObject namedObject = null;
            if (Schedule.UserDefinedParametersLookup.TryGetValue(measureName, out namedObject))
            {
                // Only a numeric parameter counts as a measure; a parameter of any other type is
                // rejected just like an unknown name.
                UserDefinedParameterDefinition userDefinedParameter = (UserDefinedParameterDefinition)namedObject;

                return userDefinedParameter.Type == UserDefinedParameterType.Numeric;
            }
            return false;
        }
    }
}
