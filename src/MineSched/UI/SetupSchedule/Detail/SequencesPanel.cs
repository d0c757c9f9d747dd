/*
 * Shows sequences in a grid and ties that grid to the canvas selection. A subclass must call
 * InitializeSequencesPanel with its grid view and list controls before the canvas connects,
 * because OnConnectCanvas builds the filtered-grid controller and selection synchronizer from
 * them. While connected, each canvas selection change is pushed into the controller's filter.
 * Disconnecting unhooks the handler and disposes both helpers. Grid layout, list-control layout
 * and autofilter settings are saved and loaded under an element named after the runtime type.
 */
namespace MineSched.UI.SetupSchedule.Detail {
	using System;
	using System.Xml.Linq;

	using DevExpress.XtraBars;


	using MineSched.Model;
	using MineSched.UI.DX;
	using MineSched.UI.Development;
	using MineSched.UI.DX.Grids;

	using DevExpress.Utils;
	using MineSched.Logic.ScheduleSetup;
	using DevExpress.XtraGrid.Views.Grid;

	public class SequencesPanel : DevelopmentPanel {

		protected SequenceFilteredGridController modeController;

		private DevExpress.XtraGrid.Views.Grid.GridView SequencesGridView { get; set; }
		private CommonListControls SequencesCommonListControls { get; set; }

		private CanvasSelectionSyncronizer syncronizer;

		protected  void InitializeSequencesPanel (DevExpress.XtraGrid.Views.Grid.GridView gridView, CommonListControls commonListControls) {
			
			this.SequencesGridView = gridView;
			this.SequencesCommonListControls = commonListControls;
			
		}

		protected override void OnConnectCanvas() {

			this.modeController = new SequenceFilteredGridController(this.Canvas, this.SequencesGridView, this.SequencesCommonListControls);
			syncronizer = new SequenceCanvasSelectionSyncronizer(this.Canvas, this.SequencesGridView, modeController);

			this.Canvas.Selection.SelectionChanged += new EventHandler(this.Selection_SelectionChanged);
		}

		protected override void OnDisconnectCanvas() {
			// Removing with a new delegate instance works because delegate removal matches on
			// target and method. It runs before disposal so no later selection change reaches a
			// nulled controller.
			this.Canvas.Selection.SelectionChanged -= new EventHandler(this.Selection_SelectionChanged);
			syncronizer.Dispose();
			syncronizer = null;
			modeController.Dispose();
			modeController = null;
		}

		protected override void OnLoadSettings (ApplicationSettings settings) {
			// The key is GetType().Name, so each subclass reads its own element, matching the name
			// that OnSaveSettings writes.
			var element = settings[ this.GetType().Name ];
			this.SequencesCommonListControls.SetLayoutXML(element.Element("commonListControls"));
			this.SequencesGridView.SetLayoutXML(element.Element("grid"));
			this.modeController.LoadSettings(element.Element("autofilter"));
		}

		protected override void OnSaveSettings(ApplicationSettings settings) {
			settings.Set(new XElement(this.GetType().Name, new object [] { 
					new XElement("grid", this.SequencesGridView.GetLayoutXML()),
					new XElement("autofilter", this.modeController.SaveSettings()),
					new XElement("commonListControls",this.SequencesCommonListControls.GetLayoutXML()),
				}));
		}

		private void Selection_SelectionChanged(object sender, EventArgs e) {
			if (this.Canvas != null) {
				this.modeController.FilteredObjects = this.Selection.SelectedObjects;
			}
		}
	}
}
