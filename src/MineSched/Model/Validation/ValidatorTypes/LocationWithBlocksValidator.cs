/*
 * Checks one location definition and returns a lazily built sequence of problems, each carrying a
 * severity and a context that names the location. GetProblemContext sorts the location into mining
 * or fill and builds the ProblemContext shared by every problem from one call. Validate then runs
 * independent checks on the name, direction, block sizes, geometry sources for each mining method,
 * partial percentages and backhoe start position, so one location can yield several problems.
 * Start-position files are resolved against Scenario.WorkingDirectory by the two file helpers.
 */
#region 
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using MineSched.Maths;
using MineSched.Reflection;
using MineSched.Util;
using MineSched.Expression;
using MineSched.Exceptions;
using MineSched.Logic;
using MineSched.Model;
#endregion

using System.Security.Permissions;
using System.Security;

namespace MineSched.Model.Validation.ValidatorTypes
{
    /// <summary>
    /// Validator for LocationDefinition that declares no fields; all of its work happens in the
    /// Validate override and its private helpers.
    /// </summary>
    public class LocationWithBlocksValidator : Validator<LocationDefinition, LocationWithBlocksValidator>
    {

        /// <summary>
        /// Builds the context shared by every problem from one location: a new ScheduleContext that
        /// lists the location's name under production or fill locations, plus a summary line
        /// formatted with that name. Only the Mining and Fill types are accepted and any other type
        /// throws. Because Validate is an iterator, that exception surfaces when the caller first
        /// enumerates the results, not when Validate is called.
        /// </summary>
        private static ProblemContext GetProblemContext(LocationDefinition locationDefinition)
        {
            FormattedString warningSummary = null;
            ScheduleContext scheduleContext = new ScheduleContext();
            if (locationDefinition.LocationType.Equals(LocationDefinition.LocationTypes.Mining))
            {
                warningSummary = new FormattedString(() => ValidatorResources.PRODUCTION_LOCATION_SUMMARY, locationDefinition.Name);
                scheduleContext.ProductionLocations.Add(locationDefinition.Name);
            }
            else if (locationDefinition.LocationType.Equals(LocationDefinition.LocationTypes.Fill))
            {
                warningSummary = new FormattedString(() => ValidatorResources.FILL_LOCATION_SUMMARY, locationDefinition.Name);
                scheduleContext.FillLocations.Add(locationDefinition.Name);
            }
            else
            {
                throw new Exception("Unknown location type");
            }

            return new ProblemContext(scheduleContext, locationDefinition, warningSummary);
        }

        /// <summary>
        /// Written with yield return, so the checks run only as the caller enumerates and stop
        /// partway if the caller stops early. An inactive location produces an empty sequence
        /// without building a context. No check cuts short another: a location with a bad name and
        /// a zero block size yields both errors, in the order the checks appear below.
        /// </summary>
        public override IEnumerable<Problem> Validate(LocationDefinition parameter)
        {
            if (parameter.Active)
            {
                ProblemContext problemContext = GetProblemContext(parameter);
                List<string> invalidCharacters;
                // CheckInvalidCharacters returns false when the name contains any of the
                // schedule-wide forbidden characters and hands back the offending ones, which are
                // joined with commas for the message.
                if (!ValidatorHelper.CheckInvalidCharacters(ScheduleDefinition.InvalidLocationNameCharacters, parameter.Name, out invalidCharacters))
                {
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_NAME_CONTAINS_INVALID_CHARACTERS, parameter.Name, String.Join(",", invalidCharacters));
                }

                // A location name cannot be a number
                if (ValidatorHelper.IsNumber(parameter.Name))
                {
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_NAMES_CANNOT_BE_NUMBERS, parameter.Name);
                }
                
                // validate the D-Field entered against a pre-determined list
                if (parameter.Direction == LocationDefinition.Directions.DField)
                {
                    // Accepted values are d1 through d10. The entered value is lower-cased before
                    // the lookup, so "D3" passes as "d3" while "d11" or "d0" is reported.
                    List<string> validDFieldValues = new List<string>();
                    validDFieldValues.Add("d1");
                    validDFieldValues.Add("d2");
                    validDFieldValues.Add("d3");
                    validDFieldValues.Add("d4");
                    validDFieldValues.Add("d5");
                    validDFieldValues.Add("d6");
                    validDFieldValues.Add("d7");
                    validDFieldValues.Add("d8");
                    validDFieldValues.Add("d9");
                    validDFieldValues.Add("d10");
                    if (!validDFieldValues.Contains(parameter.DirectionDField.ToLower()))
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_INVALID_MINING_DIRECTION_D_FIELD, parameter.Name, parameter.DirectionDField);
                    }
                }

                // BlockSizeY
                if (parameter.BlockSizeY <= 0)
                {
                    // Zero is rejected along with negative values, so a Y size of 0 yields this
                    // error.
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_INVALID_Y_BLOCK_SIZE, parameter.Name, parameter.BlockSizeY);
                }
				
                // BlockSizeX
                if (parameter.BlockSizeX <= 0)
                {
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_INVALID_X_BLOCK_SIZE, parameter.Name, parameter.BlockSizeX);
                }

                // Verify mining method for D field
                if (parameter.Direction == LocationDefinition.Directions.DField && (parameter.MiningMethod == LocationDefinition.MiningMethods.Whole || parameter.MiningMethod == LocationDefinition.MiningMethods.Elements))
                {    
                    // A D-field direction may not be paired with Whole or Elements mining; other
                    // mining methods are not flagged by this check.
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_INVALID_MINING_METHOD_FOR_D_FIELD_MINING_DIRECTION, parameter.Name, parameter.MiningMethod);
                }

                // Check if the geological model was defined
                if (parameter.GeologicalSource == null)
                {
                    // The geological source is required for every mining method, not only the ones
                    // checked below.
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_GEOLOGICAL_MODEL_NOT_DEFINED, parameter.Name);
                }

                // Location Element Mining Method
                if (parameter.MiningMethod == LocationDefinition.MiningMethods.Elements)
                {
                    // First Bench
                    if (String.IsNullOrEmpty(parameter.FirstBenchElevation))
                    {
                        // Each bench value is checked on its own, so an empty first bench and a
                        // non-numeric last bench give two separate errors. A value is tested for
                        // being numeric only after it is known to be non-empty.
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_FIRST_BENCH_NOT_DEFINED, parameter.Name);
                    }
                    else if (!ValidatorHelper.IsNumber(parameter.FirstBenchElevation))
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_NON_NUMERIC_FIRST_BENCH, parameter.Name, parameter.FirstBenchElevation);
                    }

                    // Last Bench
                    if (String.IsNullOrEmpty(parameter.LastBenchElevation))
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_LAST_BENCH_NOT_DEFINED, parameter.Name);
                    }
                    else if (!ValidatorHelper.IsNumber(parameter.LastBenchElevation))
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_NON_NUMERIC_LAST_BENCH, parameter.Name, parameter.LastBenchElevation);

                    }

                    // Bench Height
                    if (string.IsNullOrEmpty(parameter.BenchHeight))
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_BENCH_HEIGHT_NOT_DEFINED, parameter.Name);
                    }
                    else if (!ValidatorHelper.IsNumber(parameter.BenchHeight))
                    {
                        // A bench height that is not a single number may be a list of heights; it
                        // is split by SplitAndTrim with the separator string "; ," and each piece
                        // must be numeric.
                        IEnumerable<string> benchElevationHeights = ValidatorHelper.SplitAndTrim(parameter.BenchHeight, "; ,", false);

                        foreach (string height in benchElevationHeights)
                        {
                            if (!ValidatorHelper.IsNumber(height))
                            {
                                yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_NON_NUMERIC_BENCH_HEIGHT, parameter.Name, parameter.BenchHeight);
                                // Stopping at the first bad piece limits this to at most one error
                                // per location, and the message quotes the whole entered text
                                // rather than the failing piece.
                                break;
                            }
                        }
                    }

                    // Elevation File
                    if (parameter.StringGeometrySource != null && !parameter.StringGeometrySource.Exists())
                    {
                        // For Elements mining the string file is optional: leaving it out passes
                        // silently and a missing file is only a warning, whereas for Polygons and
                        // Solids both cases are errors.
                        yield return new Problem(problemContext, Severity.Warning, () => ValidatorResources.LOCATION_BENCH_ELEVATION_STRING_FILE_NOT_FOUND, parameter.Name, parameter.StringGeometrySource.AbsoluteAddress);
                    }
                }

                // Polygons - Check if the stringfile was defined and is valid
                if (parameter.MiningMethod == LocationDefinition.MiningMethods.Polygons || parameter.MiningMethod == LocationDefinition.MiningMethods.Polygons)
                {
                    // Polygons mining requires a string file. An undefined source and a source
                    // that does not exist are reported as separate errors.
                    if (parameter.StringGeometrySource == null)
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_POLYGONS_STRING_FILE_NOT_DEFINED, parameter.Name, String.Empty);
                    }
                    else if (!parameter.StringGeometrySource.Exists())
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_POLYGONS_STRING_FILE_NOT_FOUND, parameter.Name, parameter.StringGeometrySource.AbsoluteAddress);
                    }
                }

                // Check if the stringfile or the solids dtm file were defined and is valid for each scheduling method
                if (parameter.MiningMethod == LocationDefinition.MiningMethods.Whole)
                {
                    // For Whole mining a string file is optional; if one is given but does not
                    // exist, only a warning is raised.
                    if (parameter.StringGeometrySource != null)
                    {
                        if (!parameter.StringGeometrySource.Exists())
                        {
                            yield return new Problem(problemContext, Severity.Warning, () => ValidatorResources.LOCATION_WHOLE_STRING_FILE_NOT_FOUND, parameter.Name, parameter.StringGeometrySource.AbsoluteAddress);
                        }
                    }
                    else
                    {
                        // With no string file, the location is looked up in
                        // ScheduleDefinitionHelpers.TriangleMeshCache. A null mesh means no
                        // geometry is available, which is reported as a warning rather than an
                        // error.
                        TriangleMesh polygon = Logic.ScheduleDefinitionHelpers.TriangleMeshCache.Get(parameter);
                        if (polygon == null)
                        {
                            yield return new Problem(problemContext, Severity.Warning, () => ValidatorResources.LOCATION_WHOLE_STRING_FILE_NOT_DEFINED, parameter.Name);
                        }
                    }
                }
                // Solids mining needs both a solids DTM source and a string source. Each is
                // checked separately, so one location can yield up to two errors here. The DTM
                // message quotes FinalAddress, while the string message quotes AbsoluteAddress.
                if (parameter.MiningMethod == LocationDefinition.MiningMethods.Solids || parameter.MiningMethod == LocationDefinition.MiningMethods.Solids)
                {
                    // SolidsGeometrySource
                    if (parameter.SolidsGeometrySource == null)
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_SOLIDS_DTM_FILE_NOT_DEFINED, parameter.Name);
                    }
                    else if (!parameter.SolidsGeometrySource.Exists())
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_SOLIDS_DTM_FILE_NOT_FOUND, parameter.Name, parameter.SolidsGeometrySource.FinalAddress);
                    }

                    // StringGeometrySource
                    if (parameter.StringGeometrySource == null)
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_SOLIDS_STRING_FILE_NOT_DEFINED, parameter.Name);
                    }
                    else if (!parameter.StringGeometrySource.Exists())
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_SOLIDS_STRING_FILE_NOT_FOUND, parameter.Name, parameter.StringGeometrySource.AbsoluteAddress);
                    }
                }

                // Switch/Hours Per block
                if (parameter.UsePartialPercentages == true)
                {
                    // constraint (weight or hours)
                    if (parameter.PartialConstraint == LocationDefinition.PartialConstraintType.Undefined)
                    {
                        // With partial percentages switched on, an Undefined constraint is an
                        // error. When UsePartialPercentages is false, neither partial setting is
                        // checked at all.
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_PARTIAL_CONSTRAINT_NOT_DEFINED, parameter.Name);
                    }

                    // switch % precision
                    if (parameter.PartialPrecision < 1 || parameter.PartialPrecision > 5)
                    {
                        // Precision must lie between 1 and 5 inclusive: 1 and 5 pass, while 0 or 6
                        // are reported.
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_PARTIAL_PRECISION_INVALID, parameter.Name, parameter.PartialPrecision);
                    }
                }

                // Start Position for Backhoe Mining
                if (parameter.Direction == LocationDefinition.Directions.NEtoSWBackhoe || parameter.Direction == LocationDefinition.Directions.SEtoNWBackhoe || parameter.Direction == LocationDefinition.Directions.NWtoSEBackhoe)
                {
                    // Only the three backhoe directions listed are checked. For StringNumber the
                    // number must be positive, so 0 is rejected and 1 is the smallest accepted
                    // value.
                    if (parameter.StartPosition == LocationDefinition.StartPositionType.StringNumber)
                    {
                        if (parameter.StartPositionStringNumber <= 0)
                        {
                            yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_START_POSITION_INVALID_STRING_NUMBER, parameter.Name, parameter.StartPositionStringNumber);
                        }
                    }
                    else if (parameter.StartPosition == LocationDefinition.StartPositionType.CSVFile)
                    {
                        // The file reference is cast to string so an empty value is caught before
                        // any path resolution is attempted.
                        if (String.IsNullOrEmpty((string)parameter.StartPositionFile))
                        {
                            yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_START_POSITION_CSV_FILE_NOT_DEFINED, parameter.Name);
                        }
                        else if (!FileExists(parameter.StartPositionFile))
                        {
                            // The message shows the path resolved against the working directory,
                            // which is the same path FileExists tested, so the user sees where the
                            // lookup happened.
                            yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_START_POSITION_CSV_FILE_NOT_FOUND, parameter.Name, GetAbsolutePath(parameter.StartPositionFile));
                        }
                    }
                }
            }
        }

        private string GetAbsolutePath(FileReference fileReference)
        {
            // Resolves the reference relative to Scenario.WorkingDirectory, cast to string;
            // Validate uses the result only to build the message text.
            return fileReference.GetAbsolutePath((string)Scenario.WorkingDirectory);
        }
        
        private bool FileExists(FileReference fileReference)
        {
            string fullPath = fileReference.GetAbsolutePath((string)Scenario.WorkingDirectory);
            // Uses the same resolution as GetAbsolutePath and then checks the file system, so the
            // outcome for a relative reference depends on the working directory at validation
            // time.
            return File.Exists(fullPath);
        }

        /// <summary>
        /// The distance to work ranges are only defined when scheduling by these methods
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private static bool Is_Scheduling_Mining_By_Group_Only(LocationDefinition parameter)
        {
            // Returns true for Polygons or Solids and false for every other mining method,
            // including Whole and Elements.
            bool return_val =
                    parameter.MiningMethod == LocationDefinition.MiningMethods.Polygons
                 || parameter.MiningMethod == LocationDefinition.MiningMethods.Polygons
                 || parameter.MiningMethod == LocationDefinition.MiningMethods.Solids
                 || parameter.MiningMethod == LocationDefinition.MiningMethods.Solids;

            return return_val;
        }

    }

}
