/*
 * Runs graphical sequencing of polygons through three panels: a sequenced-polygon list, charts and
 * an editable range text. The list and the range text mirror each other. A change in either is
 * applied to the other with the other's change events switched off, so the update is not bounced
 * back, and then the charts are refreshed. Changes are held in a modal section. Committing copies
 * the range text into the active location's PolygonSequence. Cancelling or leaving the section
 * asks the user to confirm discarding changes. Canvas hookup clears the selection, hides design
 * options in the layers form and asks the sequencing drawer to zoom on its next update.
 */
using DevExpress.XtraEditors;
using MineSched.Graphics3D;
using MineSched.Logic;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using static MineSched.Model.DisplayOptions;
using MineSched.UI.DX;
using MineSched.UI.Development.Sections;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.UI.SetupSchedule.Tools;
using System.ComponentModel;

namespace MineSched.UI.SetupSchedule
{
	/// <summary>
	/// Shows polygons in a block level plan and sequences them.
	/// </summary>
	internal class PolygonSequencesSection : DevelopmentSection
	{
		public PolygonSequencesSection()
		{
			// Section-level filtering and selection are turned off for this section.
			this.AllowFiltering = false;
			this.AllowSelection = false;
		}

		public override Tool3D[] AllowedTools
		{
			get
			{
				// The two selection and sequencing tools are new instances on every read; the
				// orbit tool is the view's shared one.
				return new Tool3D[]
				{
					base.Canvas.View.OrbitTool, 
					new PolygonSelectTool(base.Canvas), 
					new PolygonSequenceTool(base.Canvas)
				};
			}
		}

		public override Tool3D DefaultTool
		{
			get
			{
				// Before a canvas is connected there is no view, so no tool is offered.
				if (base.Canvas == null)
				{
					return null;
				}
				return base.Canvas.View.OrbitTool;
			}
		}

		[DevelopmentPanel("65B46041-4A66-4363-918C-1090BA38F525")]
		public SequencedPolygonsList PolygonsList
		{
			get;
			set;
		}

		[DevelopmentPanel("30AF5EC4-B780-46b5-B9A7-BC3C63F21ED1")]
		public SequencedPolygonChartsPanel PolygonsChartsPanel
		{
			get;
			set;
		}

		[DevelopmentPanel("3B64DB59-D74E-454B-B12C-EFF02CA86B32")]
		public PolygonRangePanel PolygonRange
		{
			get;
			set;
		}

		protected override IScheduleItemFilter SectionFilter
		{
			get
			{
				return new AndFilter(new IScheduleItemFilter[]
				{
					new NameFilter(FilterHelper.All, ScheduleItemFilterOption.Both), 
					new NameFilter(FilterHelper.All, ScheduleItemFilterOption.Both)
				});
			}
		}

		protected override Option[] AvailableDisplayOptions
		{
			get
			{
				return new Option[]
				{
					Option.GraphicalSequenceNumbers, 
					Option.GraphicalSequenceStringNumbers, 
					Option.DesignData
				};
			}
		}

		protected override Option[] AutoDisplayOptions
		{
			get
			{
				return new Option[]
				{
					Option.GraphicalSequenceObjects, 
					Option.GraphicalSequenceNumbers
				};
			}
		}

		protected override void OnConnectScenario()
		{
			this.PolygonsList.SelectionChanged += new System.EventHandler(this.PolygonsList_SelectionChanged);
			this.PolygonsList.SequenceChanged += new System.EventHandler(this.PolygonsList_SequenceChanged);
			this.PolygonRange.PolygonRangeChanged += new System.EventHandler(this.PolygonRange_PolygonRangeChanged);
			// Every subscription made here is undone in OnDisconnectScenario. Removing with a new
			// delegate works because delegates compare equal by target and method.
			this.ModalSectionController.CancellingModalSectionChanges += new CancelEventHandler(this.ModalSectionController_CancellingModalSectionChanges);
			this.ModalSectionController.LeavingModalSection += new CancelEventHandler(this.ModalSectionController_LeavingModalSection);
		}

		protected override void OnDisconnectScenario()
		{
			this.ModalSectionController.CancellingModalSectionChanges -= new CancelEventHandler(this.ModalSectionController_CancellingModalSectionChanges);
			this.ModalSectionController.LeavingModalSection -= new CancelEventHandler(this.ModalSectionController_LeavingModalSection);
			this.PolygonsList.SelectionChanged -= new System.EventHandler(this.PolygonsList_SelectionChanged);
			this.PolygonsList.SequenceChanged -= new System.EventHandler(this.PolygonsList_SequenceChanged);
			this.PolygonRange.PolygonRangeChanged -= new System.EventHandler(this.PolygonRange_PolygonRangeChanged);
		}

		protected override void OnConnectCanvas()
		{
			base.Canvas.View.OrbitTool.ToolFeedback = string.Empty;
			base.Canvas.CurrentToolChanged += new System.EventHandler(this.Canvas_CurrentToolChanged);
			base.Canvas.CustomiseLayersForm += new System.EventHandler<Development.LayersFormCustomisationEventArgs>(this.Canvas_CustomiseLayersForm);
			((NestedSelectionList<WorkflowSelection>)base.Canvas.Selection).SetSelection((object[])null, SelectionAction.Set);
			// The zoom request is deferred to the drawer's next update, when there is content to
			// fit.
			base.Canvas.Graphics.GraphicalSequencingDrawer.SetZoomOnNextUpdate();
		}

		protected override void OnWorkflowChanged()
		{
			base.OnWorkflowChanged();
			// Re-zoom only when the workflow has moved to graphical sequencing, not on every
			// workflow change.
			if (base.ScenarioReference.Workflow.CurrentSection == WorkflowSections.GraphicalSequencing)
			{
				base.Canvas.Graphics.GraphicalSequencingDrawer.SetZoomOnNextUpdate();
			}
		}

		protected override void OnDisconnectCanvas()
		{
			base.Canvas.View.OrbitTool.ToolFeedback = string.Empty;
			base.Canvas.CurrentToolChanged -= new System.EventHandler(this.Canvas_CurrentToolChanged);
			base.Canvas.CustomiseLayersForm -= new System.EventHandler<Development.LayersFormCustomisationEventArgs>(this.Canvas_CustomiseLayersForm);
		}

		protected override void OnScenarioSaving()
		{
			// Leaves the modal section before the scenario is written.
			this.ModalSectionController.ExitModalSection(true);
		}

		public override void OnCommitModalSectionChanges()
		{
			// Stores the range box's Text as it is; it has only been normalised if the box's
			// validation ran.
			this.PolygonsList.ActiveSequencableLocation.PolygonSequence = this.PolygonRange.PolygonRange;
		}

		private void ModalSectionController_CancellingModalSectionChanges(object sender, CancelEventArgs e)
		{
			// Only a Cancel reply keeps the changes; any other reply lets the discard go ahead.
			e.Cancel = (VistaDialog.ShowFromXML(() => global::MineSched.UI.Properties.DialogResources.PolygonSequencing_ConfirmDiscardChanges_Cancel, new string[0]) == System.Windows.Forms.DialogResult.Cancel);
		}

		private void ModalSectionController_LeavingModalSection(object sender, CancelEventArgs e)
		{
			e.Cancel = (VistaDialog.ShowFromXML(() => global::MineSched.UI.Properties.DialogResources.PolygonSequencing_ConfirmDiscardChanges_Workflow, new string[0]) == System.Windows.Forms.DialogResult.Cancel);
		}

		private void Canvas_CurrentToolChanged(object sender, System.EventArgs e)
		{
			// When the sequencing tool becomes current, any existing polygon selection is cleared.
			if (base.Canvas.CurrentTool is PolygonSequenceTool)
			{
				((NestedSelectionList<WorkflowSelection>)base.Canvas.Selection).SetSelection((object[])null, SelectionAction.Set);
			}
		}

		private void PolygonsList_SelectionChanged(object sender, System.EventArgs e)
		{
		}

		private void PolygonRange_PolygonRangeChanged(object sender, System.EventArgs e)
		{
			// Turned off so the list's own SequenceChanged does not reach
			// PolygonsList_SequenceChanged, which would rebuild and overwrite the text being
			// typed.
			this.PolygonsList.RaiseSequenceChangedEvents = false;
			this.PolygonsList.ApplySequence(this.PolygonRange.PolygonRange);
			this.PolygonsList.RaiseSequenceChangedEvents = true;
			this.RefreshCharts();
		}

		private void PolygonsList_SequenceChanged(object sender, System.EventArgs e)
		{
			// Mirror of the range-changed handler: the rebuilt text must not be reapplied to the
			// list that produced it.
			this.PolygonRange.RaisePolygonRangeChangedEvents = false;
			this.PolygonRange.RebuildSequence();
			this.PolygonRange.RaisePolygonRangeChangedEvents = true;
			this.RefreshCharts();
		}

		private void RefreshCharts()
		{
			this.PolygonsChartsPanel.RefreshCharts();
		}

		private void Canvas_CustomiseLayersForm(object sender, Development.LayersFormCustomisationEventArgs e)
		{
			// Design options are hidden from the layers form while this section owns the canvas.
			e.ShowDesignOptions = false;
		}
	}
}
