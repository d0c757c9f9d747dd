/*
 * Drives the data-sheet grid for haul route velocities in SetVelocityView: new rows are refused
 * and sheet reading and writing go through HaulRouteVelocitySheetReaderWriter. A failed validation
 * shows an error dialog, and toolbar buttons also depend on the view model's CanAddVelocity.
 */
namespace MineSched.UI.SetupSchedule.Haulage
{
    using MineSched.Logic.IO.ExcelWorkbook;
    using MineSched.Model.Haulage;
    using MineSched.UI.DX;
    using MineSched.UI.DX.Grids;
    using MineSched.UI.Properties;
    internal class HaulRouteVelocityEditingController : DataSheetEditingController
    {
        private readonly SetVelocityView setVelocityView;

        public HaulRouteVelocityEditingController(SetVelocityView setVelocityView)
            : base(setVelocityView.CommonListControls, -1)
        {
            this.setVelocityView = setVelocityView;
        }

        /// <summary>
        /// Always false and assignments are ignored, so only existing velocity rows are edited.
        /// </summary>
        public override bool AllowNewRows
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        internal SetVelocityView SetVelocityView
        {
            get
            {
                return this.setVelocityView;
            }
        }

        /// <summary>
        /// The reader/writer gets this controller, which exposes the view through SetVelocityView.
        /// </summary>
        protected override IWorksheetReaderWriter CreateReadWriter()
        {
            return new HaulRouteVelocitySheetReaderWriter(this);
        }

        public override void OnWorksheetValidated(WorksheetValidationResult result)
        {
            if (!result.Valid)
            {
                VistaDialog.ShowFromXML(() => DialogResources.HaulRouteVelocitiesSheetView_InvalidVelocities_Error, new string[0]);
            }
        }

        protected override bool IsToolbarButtonEnabled
        {
            get
            {
                return base.IsToolbarButtonEnabled && this.SetVelocityView.ViewModel.CanAddVelocity;
            }
        }
    }
}
