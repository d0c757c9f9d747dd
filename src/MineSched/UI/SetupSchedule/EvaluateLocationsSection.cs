/*
 * Sets up a section for evaluating locations in 3D, with orbit and solid-select tools and location
 * display options. When a scenario connects, the location list and the data panel are linked both
 * ways. The list shows design locations and pushes updates to the panel, and the panel reads its
 * locations back from the list. Once the section is initialised, the list's current selection is
 * copied into the panel, and the orbit tool gets evaluation-specific feedback text.
 */
using MineSched.Logic;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using static MineSched.Model.DisplayOptions;
using MineSched.UI.Development.Sections;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.UI.Properties;
using MineSched.Util.Localization;

namespace MineSched.UI.SetupSchedule
{
	public class EvaluateLocationsSection : DevelopmentSection
	{
		/// <summary>
		/// A new SolidSelectTool is created on each read, alongside the view's shared orbit tool.
		/// </summary>
		public override Graphics3D.Tool3D[] AllowedTools
		{
			get
			{
				return new Graphics3D.Tool3D[]
				{
					base.Canvas.View.OrbitTool, 
					new SolidSelectTool(base.Canvas)
				};
			}
		}

		[DevelopmentPanel("9BD9AA9E-FC38-4AE0-A557-942DA1A7C375")]
		public EvaluateLocationsList EvaluateLocationsList
		{
			get;
			set;
		}

		[DevelopmentPanel("F329D77F-EC39-4069-981B-76DCA4125B4E")]
		public EvaluateDataPanel EvaluateDataPanel
		{
			get;
			set;
		}

		protected override IScheduleItemFilter SectionFilter
		{
			get
			{
				// Filter that matches everything, so this section applies no item filtering.
				return new NameFilter(FilterHelper.All, ScheduleItemFilterOption.Both);
			}
		}

		protected override Option[] AvailableDisplayOptions
		{
			get
			{
				return new Option[]
				{
					Option.WallSolids, 
					Option.Locations, 
					Option.LocationNames
				};
			}
		}

		/// <summary>
		/// These options are a subset of AvailableDisplayOptions.
		/// </summary>
		protected override Option[] AutoDisplayOptions
		{
			get
			{
				return new Option[]
				{
					Option.LocationNames, 
					Option.Locations
				};
			}
		}

		protected override void OnConnectScenario()
		{
			// The two assignments that follow cross-link the panels, so each can reach the other
			// without knowing the section.
			this.EvaluateLocationsList.LocationTypesToShow = ScenarioConfigurations.Design;
			this.EvaluateLocationsList.LocationUpdater = this.EvaluateDataPanel;
			this.EvaluateDataPanel.LocationSource = this.EvaluateLocationsList;
		}

		protected override void OnInitialized()
		{
			// Runs before the feedback text is set, so the panel shows the list's selection from
			// the start.
			this.UpdateSelectedLocations();
			base.Canvas.View.OrbitTool.ToolFeedback = Localizer.Format(() => Resources.Evaluate_3D_Section_Orbit_Tool_Feedback, new object[0]);
		}

		private void UpdateSelectedLocations()
		{
			// With no scenario there is no meaningful selection to pass, so the panel keeps its
			// current locations.
			if (base.CurrentScenario != null)
			{
				this.EvaluateDataPanel.Locations = this.EvaluateLocationsList.SelectedItems;
			}
		}
	}
}
