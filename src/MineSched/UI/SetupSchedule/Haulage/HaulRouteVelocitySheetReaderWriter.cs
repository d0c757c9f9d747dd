/*
 * Shows the current haul route's path points in a worksheet, one row per point, and writes edited
 * velocities back to the route. Only the Velocity column can be edited. WriteRows builds the path
 * lines for the view's path type and caches them in haulagePathLines. ReadSheet walks that same
 * cache in the same order, so rows map back to points by position, and it only has data after
 * WriteRows has run on this instance. The formatting and protection methods share readonlyColumns
 * to shade and lock every column except Velocity.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Haulage;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Logic.Spreadsheet;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using SpreadsheetGear;

namespace MineSched.UI.SetupSchedule.Haulage
{
    internal class HaulRouteVelocitySheetReaderWriter : IWorksheetReaderWriter
    {
        /// <summary>
        /// The title sits in row 0 and data starts at row 1; WriteRows starts its row counter at 1
        /// directly, so the two must agree.
        /// </summary>
        private const int ColumnTitleRow = 0;
        private const int FirstDataRowInclTitles = 1;
        /// <summary>
        /// Progress is reported on every 100th row rather than on each one.
        /// </summary>
        private const int ProgressUpdateInterval = 100;

        /// <summary>
        /// Values are zero-based column indices; the title writer and WriteRows fill cells by
        /// incrementing j, so the member order must match the order of those writes.
        /// </summary>
        private enum ColumnTitles
        {
            SegmentName = 0,
            XCoord = 1,
            YCoord = 2,
            ZCoord = 3,
            Distance = 4,
            TotalDistance = 5,
            DeltaZ = 6,
            Gradient = 7,
            Velocity = 8
        }

        private readonly HaulRouteVelocityEditingController controller;
        /// <summary>
        /// Lists every column but Velocity and is used both to shade and to lock columns.
        /// </summary>
        private readonly List<int> readonlyColumns = new List<int>();
        /// <summary>
        /// Filled by WriteRows and read by ReadSheet, which sets Velocity on these same point
        /// objects.
        /// </summary>
        private readonly IList<HaulagePathLine> haulagePathLines = new List<HaulagePathLine>();

        public HaulRouteVelocitySheetReaderWriter(HaulRouteVelocityEditingController controller)
        {
            this.controller = controller;

            // Velocity is the only column left out, so it stays editable.
            readonlyColumns.AddRange(new[]
                {
                    (int)ColumnTitles.SegmentName,
                    (int)ColumnTitles.XCoord,
                    (int)ColumnTitles.YCoord,
                    (int)ColumnTitles.ZCoord,
                    (int)ColumnTitles.Distance,
                    (int)ColumnTitles.TotalDistance,
                    (int)ColumnTitles.DeltaZ,
                    (int)ColumnTitles.Gradient
                });
        }

        public void WriteColumnTitlesAndFormatting(IRange range)
        {
            var j = 0;
            range[ColumnTitleRow, j++].Value = Localizer.Format(() => Properties.Resources.HaulageRouteVelocitySpreadSheet_ColumnTitle_SegmentName);
            range[ColumnTitleRow, j++].Value = Localizer.Format(() => Properties.Resources.HaulageRouteVelocitySpreadSheet_ColumnTitle_XCoord);
            range[ColumnTitleRow, j++].Value = Localizer.Format(() => Properties.Resources.HaulageRouteVelocitySpreadSheet_ColumnTitle_YCoord);
            range[ColumnTitleRow, j++].Value = Localizer.Format(() => Properties.Resources.HaulageRouteVelocitySpreadSheet_ColumnTitle_ZCoord);
            range[ColumnTitleRow, j++].Value = Localizer.Format(() => Properties.Resources.HaulageRouteVelocitySpreadSheet_ColumnTitle_Distance);
            range[ColumnTitleRow, j++].Value = Localizer.Format(() => Properties.Resources.HaulageRouteVelocitySpreadSheet_ColumnTitle_TotalDistance);
            range[ColumnTitleRow, j++].Value = Localizer.Format(() => Properties.Resources.HaulageRouteVelocitySpreadSheet_ColumnTitle_DeltaZ);
            range[ColumnTitleRow, j++].Value = Localizer.Format(() => Properties.Resources.HaulageRouteVelocitySpreadSheet_ColumnTitle_Gradient);
            range[ColumnTitleRow, j].Value = Localizer.Format(() => Properties.Resources.HaulageRouteVelocitySpreadSheet_ColumnTitle_Velocity);

            foreach (var readonlyColumn in readonlyColumns)
            {
                // Whole columns are shaded, title cells included; the title row is colored
                // afterwards, so its color wins in those cells.
                var readOnlyRange = range[ColumnTitleRow, readonlyColumn].EntireColumn;
                readOnlyRange.Interior.Color = WorkbookHelper.ReadOnlyCellBackColor;
            }

            // Cell (0,0) widened to its entire row selects the title row.
            var titleRange = range[ColumnTitleRow, ColumnTitleRow].EntireRow;
            titleRange.Font.Size = 12;
            titleRange.Interior.Color = WorkbookHelper.TitleCellBackColor;

            foreach (var positionFormatColumn in new[]
                {
                    (int)ColumnTitles.XCoord,
                    (int)ColumnTitles.YCoord,
                    (int)ColumnTitles.ZCoord,
                    (int)ColumnTitles.Distance,
                    (int)ColumnTitles.TotalDistance,
                    (int)ColumnTitles.DeltaZ
                })
            {
                var col = range[ColumnTitleRow, positionFormatColumn].EntireColumn;
                col.NumberFormat = WorkbookHelper.RangeFormatNumber3Dp;
            }

            var gradCol = range[ColumnTitleRow, (int)ColumnTitles.Gradient].EntireColumn;
            // Gradient is written as a fraction, so this format shows 0.05 as 5.000%.
            gradCol.NumberFormat = WorkbookHelper.RangeFormatPercentWith3Dp;

            // Freezing at row 1, column 1 keeps the title row and the segment name column in view
            // while scrolling.
            range[FirstDataRowInclTitles, (int)ColumnTitles.XCoord].SetFrozenCell();
        }

        /// <summary>
        /// Read through the controller's view on every access, so it returns whatever route the
        /// provider reports at that moment.
        /// </summary>
        private HaulRoute CurrentHaulRoute
        {
            get
            {
                var haulRouteProvider = controller.SetVelocityView.HaulageProvider.HaulRouteProvider;
                return haulRouteProvider.CurrentHaulRoute;
            }
        }

        public void WriteRows(IRange range, ITaskHost host)
        {
            // Clearing first means a missing route leaves an empty cache, which ReadSheet then
            // treats as invalid.
            haulagePathLines.Clear();

            var currentHaulRoute = CurrentHaulRoute;

            if (currentHaulRoute == null)
            {
                return;
            }

            haulagePathLines.AddRange(currentHaulRoute.GenerateHaulagePathLines(controller.SetVelocityView.HaulPathType));

            var totalPoints = haulagePathLines.Sum(l => l.Points.Count);
            host.Progress.SetProgressRange(0, totalPoints);

            // Serves as both the sheet row (the title is at 0) and the progress value, so after
            // the last point it equals the point count plus one.
            var count = 1;

            foreach (var line in haulagePathLines)
            {
                foreach (var point in line.Points)
                {
                    var j = 0;
                    range[count, j++].Value = line.HaulLine.Name; // segment name
                    range[count, j++].Value = point.Point.X;
                    range[count, j++].Value = point.Point.Y;
                    range[count, j++].Value = point.Point.Z;
                    range[count, j++].Value = point.DistanceFromPoint;
                    range[count, j++].Value = point.TotalDistance;
                    range[count, j++].Value = point.DeltaZ;
                    range[count, j++].Value = point.GradientFraction;

                    // A point without a velocity leaves the cell blank; ReadSheet turns a blank
                    // cell back into null.
                    if (point.Velocity.HasValue)
                    {
                        range[count, j].Value = point.Velocity;
                    }

                    // Progress is set at rows 100, 200 and so on; the final assignment after the
                    // loops covers any remainder.
                    if ((count % ProgressUpdateInterval) == 0)
                    {
                        host.Progress.Progress = count;
                    }

                    count++;
                }
            }

            host.Progress.Progress = totalPoints;
        }

        public WorksheetValidationResult ReadSheet(ITaskHost host, IRange range)
        {
            var result = new WorksheetValidationResult();

            var currentHaulRoute = CurrentHaulRoute;

            // Counts the cached lines from the last WriteRows, not fresh lines from the route.
            var totalPoints = haulagePathLines.Sum(l => l.Points.Count);

            // No route or nothing written: the result is invalid, and FormAction keeps its
            // default.
            if (currentHaulRoute == null || totalPoints == 0)
            {
                result.Valid = false;
                return result;
            }

            host.Progress.SetProgressRange(0, totalPoints);

            try
            {
                var count = FirstDataRowInclTitles;

                foreach (var line in haulagePathLines)
                {
                    foreach (var point in line.Points)
                    {
                        var velText = range[count, (int)ColumnTitles.Velocity].Text;

                        // A blank or whitespace cell clears the point's velocity.
                        if (string.IsNullOrWhiteSpace(velText))
                        {
                            point.Velocity = null;
                        }
                        else if (double.TryParse(velText, out var velocity))
                        {
                            // Written as a negated comparison so NaN fails too, because every
                            // comparison with NaN is false; a value such as -5 is rejected as
                            // well.
                            if (!(velocity >= 0))
                            {
                                // Points handled before the bad row keep their new velocities, but
                                // the route's velocity list is left unchanged.
                                result.Valid = false;
                                result.FormAction = WorksheetValidationResult.FormActionOnFailure.KeepOpen;
                                return result;
                            }

                            point.Velocity = velocity;
                        }
                        else
                        {
                            result.Valid = false;
                            result.FormAction = WorksheetValidationResult.FormActionOnFailure.KeepOpen;
                            return result;
                        }

                        if ((count % ProgressUpdateInterval) == 0)
                        {
                            host.Progress.Progress = count;
                        }

                        count++;
                    }
                }

                // Picks the full or empty velocities and lines, using the same path type WriteRows
                // used to generate the rows.
                var full = controller.SetVelocityView.HaulPathType == HaulPathType.Full;
                var vels = full ? currentHaulRoute.FullVelocities : currentHaulRoute.EmptyVelocities;
                var lines = full ? currentHaulRoute.FullHaulLines : currentHaulRoute.EmptyHaulLines;

                using (vels.UpdateBlock(notifyReset: false))
                {
                    // the velocities that are set on each point are equal for consecutive lines, but the velocities we want to set on the route are:
                    // just those collected at the between-line transitions
                    // set starting velocities on the line required
                    // drop velocities at the rest of the points on the lines where practical
                    var routeVelocities = HaulageHelper.GenerateHaulRouteVelocitiesFromHaulPathPoints(lines, haulagePathLines).ToArray();
                    // Consecutive entries whose velocities fall within the Within0005 tolerance
                    // collapse to the first; for example, 20, 20, 25 becomes 20, 25.
                    var utilities = routeVelocities.RemoveConsecutiveDuplicatesRetainFirst((v1, v2) => Smidgen.Within0005.Equals(v1.Velocity, v2.Velocity)); // preferentially keep those which are at line transitions (which we collected first), so the lines are proper

                    // The route's velocity list is replaced completely, not merged.
                    vels.Clear();
                    vels.AddRange(utilities);

                    // Ensures the first line has a starting velocity.
                    HaulageGeometryHelper.UpdateVelocitiesList(vels, lines, LinesRequiringStartPoint.First);
                }
            }
            finally
            {
                // Runs on early returns and exceptions too, so progress always ends at the total.
                host.Progress.Progress = totalPoints;
            }

            return result;
        }

        public void ProtectColumns(IRange range)
        {
            // Unlocks the whole range first, so that only the read-only columns end up locked.
            range.Locked = false;

            foreach (var lockedCol in readonlyColumns)
            {
                // Covers one column from the title row down to the range's last row.
                var protectedCellRange = range[ColumnTitleRow, lockedCol, range.RowCount - 1, lockedCol];
                protectedCellRange.Locked = true;
            }
        }

        public void SizeColumns(IRange range)
        {
            // Columns are auto-fitted, then widened by 20%, so a fitted width of 10 becomes 12.
            range.Columns.AutoFit();
            for (var i = 0; i < range.Columns.ColumnCount; i++)
            {
                range.Columns[0, i].ColumnWidth *= 1.2;
            }
        }
    }
}
