/*
 * Lists the current schedule's calendars in a grid and edits the focused one in an embedded
 * calendar editor. The grid is bound through bindingSourceCalendar once a scenario connects. Each
 * focus change, and each list change on the calendars, runs UpdateView, which hands the focused
 * calendar to the editor and hides the editor when none is focused. Dragging a row with the left
 * button starts a link drag of that calendar. New rows get a generated name, and removal asks for
 * confirmation first.
 */
namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	using MineSched.UI.DX;
	using MineSched.UI.DX.Grids;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ResourceLocalizer = MineSched.Util.Localization.Localizer;
	using SR = MineSched.UI.Core.Properties.Resources;
	using DR = MineSched.UI.Properties.DialogResources;
	/// <summary>
	/// This class implements the user interface for listing available calendars for a scenario as well as editing properties for a calendar
	/// </summary>
	public partial class CalendarsEditor : ScenarioAwareControl
	{
		#region Construction

		/// <summary>
		/// Construtor
		/// </summary>
		public CalendarsEditor()
		{
			InitializeComponent();
			this.mineSchedGridView1.OptionsView.ShowColumnHeaders = false;

			mineSchedGridView1.SetDefaultColours(true, false, false);

			this.commonListControls1.AddButtonCaption = ResourceLocalizer.Format(() => SR.ListButtonCaptionCreate);

			// Before a scenario connects, the binding source holds only the Calendar type, so no
			// calendar row is focused and the editor starts hidden.
			UpdateView();
		}

		protected override void OnConnectScenarioReference()
		{
			this.calendarEditor1.ScenarioReference = ScenarioReference;
		}

		protected override void OnConnectScenario()
		{
			AddVisibleScenarioListChanged(CurrentSchedule.Calendars, (s, e) =>
			{
				// Update if there has been a list change on CurrentSchedule.Calendars.
				UpdateView();
			});
			// Binding follows the handler registration, and UpdateView runs again afterwards so
			// the editor shows whichever calendar is focused in the newly bound list.
			this.bindingSourceCalendar.DataSource = CurrentSchedule.Calendars;
			UpdateView();
		}

		protected override void OnDisconnectScenario()
		{
			// Rebinding to the type empties the grid but keeps its column schema.
			this.bindingSourceCalendar.DataSource = typeof(MineSched.Model.Calendar);
		}

		#endregion Construction

		#region Public members

		#region Presentation members

		/// <summary>
		/// Currently selected calendar
		/// </summary>
		public MineSched.Model.Calendar CurrentCalendar
		{
			get
			{
				// The as-cast yields null when no Calendar row is focused, and UpdateView uses
				// that null to hide the editor.
				return this.mineSchedGridView1.GetRow(this.mineSchedGridView1.FocusedRowHandle) as MineSched.Model.Calendar;
			}
		}

		#endregion Presentation members

		#endregion Public members

		#region Private members

		/// <summary>
		/// Update the user interface controls according to the model object
		/// </summary>
		private void UpdateView()
		{
			this.calendarEditor1.DataSource = this.CurrentCalendar;
			this.calendarEditor1.Visible = this.CurrentCalendar != null;
		}

		private void mineSchedGridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			UpdateView();
		}
		#endregion Private members

		private void mineSchedGridView1_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				GridHitInfo gridHitInfo = this.mineSchedGridView1.CalcHitInfo(e.Location);
				if (gridHitInfo != null)
				{
					MineSched.Model.Calendar calendar = this.mineSchedGridView1.GetRow(gridHitInfo.RowHandle) as MineSched.Model.Calendar;
					if (calendar != null)
					{
						// The calendar object itself is the drag payload, offered only with the
						// Link effect.
						this.DoDragDrop(calendar, DragDropEffects.Link);
					}
				}
			}
		}

		private void mineSchedGridView1_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			MineSched.Model.Calendar calendar = this.mineSchedGridView1.GetRow(e.RowHandle) as MineSched.Model.Calendar;
			if(calendar != null)
			{
				// With three calendars in the schedule, the new row is named Calendar_3.
				calendar.Name = "Calendar_" + CurrentSchedule.Calendars.Count;
			}
		}

		private void mineSchedGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.Column == this.colImage)
			{
				// colImage is an unbound Object column, so every row receives the same calendar
				// icon here.
				e.Value = MineSched.UI.Properties.Resources._01_task_calendars48;
			}
		}

		private void commonListControls1_ActionRemoving(object sender, CancelEventArgs e)
		{
			// Any answer other than Yes cancels the removal; the message shows the focused
			// calendar's name.
			if (DialogResult.Yes != VistaDialog.ShowFromXML(() => DR.Calendars_ConfirmDelete, CurrentCalendar.Name))
			{
				e.Cancel = true;
			}
		}

	}
}
