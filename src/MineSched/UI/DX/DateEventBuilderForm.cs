using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.UI.DX.Grids;

namespace MineSched.UI.DX
{
	/// <summary>
	/// Builds a date/event expression: a list of scheduling events (a date, a location activated or
	/// completed, a quantity reached, a period completed...), one a row, added, moved and deleted
	/// with the list toolbar. The locations offered for an event are those the owner hands in,
	/// else every material holder of the scenario.
	/// </summary>
	public class DateEventBuilderForm : XtraForm
	{
		private readonly BindingList<SchedulingEvent> events = new BindingList<SchedulingEvent>();
		private readonly GridControl grid;
		private readonly GridView view;
		private readonly CommonListControls listControls;
		private readonly DialogButtonStrip buttonStrip;
		private readonly LabelControl expressionLabel;
		private readonly CommonListControlsConnecter connecter;

		public DateEventBuilderForm(Scenario scenario)
			: this(scenario, null, null)
		{
		}

		public DateEventBuilderForm(Scenario scenario, ItemFilter locationFilter, IEnumerable<INamedObject> locations)
		{
			Text = "Date/event";
			Size = new System.Drawing.Size(640, 360);
			StartPosition = FormStartPosition.CenterParent;
			Scenario = scenario;
			LocationFilter = locationFilter;

			events.AllowNew = true;
			grid = new GridControl { Dock = DockStyle.Fill };
			view = new GridView(grid);
			grid.MainView = view;
			view.OptionsView.ShowGroupPanel = false;
			foreach (var field in new[] { "Type", "Date", "LocationName", "LocationElementType", "LocationElement", "PeriodNumber", "QuantityUnit", "QuantityValue" })
			{
				view.Columns.AddField(field).Visible = true;
			}

			var names = locations != null
				? locations.Where(l => l != null).Select(l => l.Name)
				: scenario != null && scenario.ScheduleDefinition != null
					? scenario.ScheduleDefinition.MaterialHolders.Select(h => h.Name)
					: Enumerable.Empty<string>();
			var locationEdit = new RepositoryItemComboBox();
			locationEdit.Items.AddRange(names.Distinct().OrderBy(n => n).Cast<object>().ToArray());
			grid.RepositoryItems.Add(locationEdit);
			view.Columns["LocationName"].ColumnEdit = locationEdit;

			listControls = new CommonListControls { Dock = DockStyle.Top, ShowCopyButton = false };
			expressionLabel = new LabelControl { Dock = DockStyle.Bottom, AutoSizeMode = LabelAutoSizeMode.Vertical };
			buttonStrip = new DialogButtonStrip { Dock = DockStyle.Bottom };

			Controls.Add(grid);
			Controls.Add(listControls);
			Controls.Add(expressionLabel);
			Controls.Add(buttonStrip);

			grid.DataSource = events;
			connecter = new CommonListControlsConnecter(view) { CommonControls = listControls };
			events.ListChanged += (s, e) => UpdateExpression();
			UpdateExpression();
		}

		public Scenario Scenario { get; private set; }

		public ItemFilter LocationFilter { get; private set; }

		/// <summary>
		/// The list the dialog starts from; its events are copied, so the caller's list is left
		/// as it is when the dialog is cancelled.
		/// </summary>
		public EventList EditedEventList
		{
			get { return new EventList(events); }
			set
			{
				events.Clear();
				if (value != null)
				{
					foreach (SchedulingEvent e in value)
					{
						events.Add(e.Clone());
					}
				}
			}
		}

		/// <summary>
		/// The events as built, without rows left at None.
		/// </summary>
		public EventList ResultEventList
		{
			get
			{
				view.CloseEditor();
				return new EventList(events.Where(e => e != null && e.Type != SchedulingEventType.None));
			}
		}

		private void UpdateExpression()
		{
			expressionLabel.Text = ResultEventList.ToString();
		}
	}
}
