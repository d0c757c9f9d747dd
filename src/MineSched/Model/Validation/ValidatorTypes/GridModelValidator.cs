/*
 * Checks that a grid model source's seam sequence file can be read and contains seams, and yields
 * at most one error problem. An unreadable file gives the not-found error; otherwise, a file that
 * yields no seams gives the no-data error. Each problem carries a context whose summary names the
 * grid model.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Logic.GeoData;
using MineSched.Util;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class GridModelValidator : Validator<GridModelSource, GridModelValidator>
    {
        private static ProblemContext GetProblemContext(
            ScheduleDefinition schedule,
            GridModelSource gridModel)
        {
            var source = new FormattedString(
                () => ValidatorResources.GRID_MODEL_SUMMARY,
                gridModel.Name);

            // The schedule context stays empty, so these problems are tied to the grid model only
            // and to no quality, parameter or calculation.
            var exceptionContext = new ScheduleContext();

            return new ProblemContext(exceptionContext, gridModel, source);
        }

        public override IEnumerable<Problem> Validate(GridModelSource gridModel)
        {
            var problemContext = GetProblemContext(Schedule, gridModel);

            if (!GridModelHelper.IsSeamSequenceFileReadable(gridModel.Model))
            {
                yield return new Problem(
                    problemContext,
                    Severity.Error,
                    () => ValidatorResources.GRID_MODEL_SEAM_SEQUENCE_FILE_NOT_FOUND,
                    gridModel.Name,
                    gridModel.Model.SeamSequenceFile);
            }
            else if (!GridModelHelper.GetSeams(gridModel.Model).Any())
            {
                // This is reached only when the file is readable, so a file with no seams is
                // reported separately from a missing or unreadable one.
                yield return new Problem(
                    problemContext,
                    Severity.Error,
                    () => ValidatorResources.GRID_MODEL_SEAM_SEQUENCE_FILE_NO_DATA,
                    gridModel.Name,
                    gridModel.Model.SeamSequenceFile);
            }
        }
    }
}
