namespace MineSched.UI.SetupSchedule.Haulage
{
    using System.Collections.Generic;
    using System.Linq;
    using MineSched.Model;
    using MineSched.Model.Haulage;
    using MineSched.Graphics3D;
    using MineSched.Util;

    /// <summary>
    /// A view model for managing haulage geometry.
    /// </summary>
    public class HaulageGeometryViewModel : IHaulageGeometryViewModel
    {
        private const string DefaultLineNamePrefix = "line";

        private readonly Scenario scenario;
        private readonly IGraphics3D graphics;

        /// <summary>
        /// Initializes a new instance of the <see cref="HaulageGeometryViewModel"/> class.
        /// </summary>
        /// <param name="s">The scenario.</param>
        /// <param name="g">The Graphics3D.</param>
        public HaulageGeometryViewModel(Scenario s, IGraphics3D g)
        {
            this.scenario = s;
            this.graphics = g;
        }

        /// <summary>
        /// Removes the given list of haul lines.
        /// </summary>
        /// <param name="linesToRemove">List of lines to remove from the scenario.</param>
        public void RemoveLineGeometry(IEnumerable<HaulLine> linesToRemove)
        {
            foreach (var haulLine in linesToRemove)
            {
                if (haulLine.IsBench)
                {
                    // Bench lines are referenced through their whole collection, so removal is
                    // blocked if any route uses the line's collection, not only this line.
                    var haulRoutes = this.scenario.ScheduleDefinition.HaulRoutes.Where(hr => hr.BenchLineCollections.Contains(haulLine.Collection)).ToList();
                    ThrowExceptionIfReferenceExist(haulRoutes, haulLine);
                }
                else
                {
                    // Ramp lines are referenced one by one, so only routes that list this line as
                    // a full or empty haul line block its removal.
                    var haulRoutes = this.scenario.ScheduleDefinition.HaulRoutes.Where(hr => hr.FullHaulLines.Contains(haulLine) || hr.EmptyHaulLines.Contains(haulLine)).ToList();
                    ThrowExceptionIfReferenceExist(haulRoutes, haulLine);
                }

                // Lines are removed one at a time. If a later line is referenced, the exception
                // leaves the earlier lines already removed.
                this.scenario.ScheduleDefinition.HaulLines.Remove(haulLine);
            }
        }

        /// <summary>
        /// Ensures the name is unique in the line collection.
        /// </summary>
        /// <param name="name">The name to be checked for uniqueness.</param>
        /// <param name="ignoredHaulLine">The old named line for which the new name should be guessed.</param>
        public string EnsureUniqueName(string name, HaulLine ignoredHaulLine = null)
        {
            name = string.IsNullOrWhiteSpace(name) ? DefaultLineNamePrefix : name;
            // Unlike the collection version, null skips the Except call entirely. Uniqueness is
            // checked against all haul lines in the scenario, not only lines in one collection.
            var haulLinesInCollection = ignoredHaulLine != null ? this.scenario.ScheduleDefinition.HaulLines.Except(ignoredHaulLine) : this.scenario.ScheduleDefinition.HaulLines;
            return ScheduleDefinition.GetUniqueName(haulLinesInCollection, name, "_", true, 1);
        }

        /// <summary>
        /// Zooms the view to items in the haulage line collection.
        /// </summary>
        public void ZoomToHaulLines()
        {
            // The view is repainted before zooming so the zoom runs on the current content.
            this.graphics.RepaintViewNow();
            this.graphics.ZoomToObjects(this.scenario.ScheduleDefinition.HaulLines);
        }

        private static void ThrowExceptionIfReferenceExist(List<HaulRoute> haulRoutes, HaulLine haulLine)
        {
            if (haulRoutes.Any())
            {
                throw new HaulageGeometryReferenceException(haulLine.Name, haulRoutes.Select(h => h.Name).ToList());
            }
        }
    }
}
