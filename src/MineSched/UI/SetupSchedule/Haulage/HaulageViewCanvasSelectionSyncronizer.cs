namespace MineSched.UI.SetupSchedule.Haulage
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DevExpress.XtraGrid.Views.Grid;
    using MineSched.Graphics;
    using MineSched.Logic;
    using MineSched.Logic.Haulage;
    using MineSched.Model;
    using MineSched.Model.Haulage;
    using MineSched.UI.DX.Grids;
    using MineSched.UI.Development;
    using MineSched.UI.SetupSchedule.Detail;

    /// <summary>
    /// Maps grid rows of haulage objects to the haul lines that are highlighted on the canvas.
    /// </summary>
    public class HaulageViewCanvasSelectionSyncronizer : CanvasSelectionSyncronizer
    {
        /// <summary>
        /// Instance of a haulage provider containing the HaulagePlot instance to use.
        /// </summary>
        /// <remarks>Only required when the upper collection level is used.</remarks>
        private readonly IHaulageProvider haulageProvider;

        /// <summary>
        /// Ininitalizes an instance of the HaulageViewCanvasSelectionSyncronizer
        /// for handling grids down to the HaulRoute level.
        /// </summary>
        /// <param name="haulageProvider">Provides access to the root HaulageModel</param>
        /// <param name="canvas"></param>
        /// <param name="grid"></param>
        public HaulageViewCanvasSelectionSyncronizer( IHaulageProvider haulageProvider, DevelopmentCanvas canvas, GridView grid )
            : base(canvas, grid, null)
        {
            this.haulageProvider = haulageProvider;
        }

        /// <summary>
        /// Ininitalizes an instance of the HaulageViewCanvasSelectionSyncronizer
        /// for handling grids down to the HaulLine level.
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="grid"></param>
        public HaulageViewCanvasSelectionSyncronizer( DevelopmentCanvas canvas, GridView grid )
            : base(canvas, grid, null)
        {
            this.haulageProvider = null;
        }

        /// <summary>
        /// A negative row handle is a group row; hovering it highlights the haul line of every
        /// segment in that group, and the selected rows are not added to the set.
        /// </summary>
        protected override void GetObjectsToHighlight( int hoverRowHandle, int[] selectedRowHandles, Dictionary< object, bool > objects )
        {
            if (hoverRowHandle < 0)
            {
                IEnumerable<HaulRouteSegment> childRows = GridHelper.GetGroupChildRows( Grid, hoverRowHandle ).OfType<HaulRouteSegment>();
                HaulLine[] children = childRows.Select( seg => seg.HaulLine ).ToArray();
                foreach (var child in children)
                {
                    objects[ child ] = true;
                }
                return;
            }
            base.GetObjectsToHighlight(hoverRowHandle, selectedRowHandles, objects);
        }

        /// <summary>
        /// Velocity, segment and result rows each stand for a single line; routes and collections
        /// expand into all their lines only when a provider is set.
        /// </summary>
        protected override object[] TransformGridRowObjects( object rowObject )
        {
            if (rowObject is HaulRouteSegment)
            {
                HaulRouteSegment seg = (HaulRouteSegment) rowObject;
                return new object[] { seg.HaulLine };
            }

            if (rowObject is HaulRouteVelocity)
            {
                HaulRouteVelocity velocity = (HaulRouteVelocity)rowObject;
                return new object[]{ velocity.HaulLine };
            }

            if (rowObject is HaulageResultPoint)
            {
                HaulageResultPoint res = (HaulageResultPoint)rowObject;
                return new object[] { res.Line };
            }

            // Checked after the single-line types, so those rows map to their line even without a
            // provider.
            if (haulageProvider != null)
            {
                // Check if the outer row is a collapsible grouping or not.
                HaulRoute route = rowObject as HaulRoute;
                if (route != null)
                {
                    return this.haulageProvider.HaulRouteHelper.GetAllHaulLines(route).OfType<Object>().ToArray();
                }

                HaulLineCollection collection = rowObject as HaulLineCollection;
                if (collection != null)
                {
                    return this.haulageProvider.HaulRouteHelper
                        .GetHaulLinesInCollections( new[] { collection } ).OfType<Object>().ToArray();
                }
            }
            // Default: the transformation is one-to-one.
            return new Object[] { rowObject };
        }
    }
}
