/*
 * Plain settings object for the development view's visibility constraints: name, collection,
 * resource and haulage wildcards, a centreline ID range, optional Z bounds, a text parameter
 * filter and a period range. VisibilityConstraintViewModel reads it to build its combined filter,
 * and the defaults set here for range and Z make it add no filter for them.
 */
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;

namespace MineSched.UI.Development
{
    public class VisibilityConstraintsData
    {
        public VisibilityConstraintsData()
        {
            DevelopmentWildcard = FilterHelper.All;
            ProductionWildcard = FilterHelper.All;
            ProductionCollectionsWildcard = FilterHelper.All;
            DevelopmentCollectionsWildcard = FilterHelper.All;
            ResourcesWildcard = FilterHelper.All;
            LowerZ = null;
            UpperZ = null;
            // "*" makes the view model skip the centreline ID filter.
            StringRangeText = "*";
            TextParametersFilter = null;
            HaulageRouteNameWildcard = FilterHelper.All;
            HaulageSourceWildcard = FilterHelper.All;
            HaulageDestinationWildcard = FilterHelper.All;
            HaulageMaterialWildcard = FilterHelper.All;
            // Both periods start at -1 and are passed unchanged to the haulage result line filter.
            PeriodStart = -1;
            PeriodEnd = -1;
        }

        public string StringRangeText { get; set; }

        public ItemFilter DevelopmentWildcard { get; set; }

        public ItemFilter ProductionWildcard { get; set; }

        public ItemFilter ResourcesWildcard { get; set; }

        public ItemFilter DevelopmentCollectionsWildcard { get; set; }

        public ItemFilter ProductionCollectionsWildcard { get; set; }

        /// <summary>
        /// Null means no bound; a value becomes a strict Z comparison.
        /// </summary>
        public decimal? LowerZ { get; set; }
        
        public decimal? UpperZ { get; set; }

        public TextParametersFilter TextParametersFilter { get; set; }

        public ItemFilter HaulageRouteNameWildcard { get; set; }

        public ItemFilter HaulageSourceWildcard { get; set; }

        public ItemFilter HaulageDestinationWildcard { get; set; }

        public ItemFilter HaulageMaterialWildcard { get; set; }

        public int PeriodStart { get; set; }

        public int PeriodEnd { get; set; }
    }
}
