/*
 * Shows the current scenario's user-defined parameter definitions in an editable grid. The
 * constructor fills the weight-by and type lookups from enums. Connecting a scenario binds the
 * grid to its schedule definition's parameter list and hooks the per-cell enable check, and
 * disconnecting undoes both. Grid and list-control layouts are saved and restored under one
 * settings element.
 */
using System;
using System.Xml.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.DX.Editors;
using MineSched.UI.Properties;
using MineSched.Util.Localization;

namespace MineSched.UI.Production.DataSetup
{
	[System.ComponentModel.ToolboxItem(true)]
	public partial class UserParametersPanel : ScenarioAwareControl
	{
		public UserParametersPanel()
		{
			InitializeComponent();
			// Both lookups are filled after InitializeComponent because the editors and
			// runTimeCustomisationComponent1 must exist first.
			LookupControlUtils.SetEnumBindingSource<ValueWeighting>(repositoryItemLookUpWeightBy, Resources.Culture, Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager, ValueWeighting.Volume, ValueWeighting.Mass, ValueWeighting.Length);
			LookupControlUtils.SetEnumBindingSourceWithIgnore<UserDefinedParameterType>(repositoryItemLookupType, Resources.Culture, Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager, UserDefinedParameterType.DEFAULT, UserDefinedParameterType.Formula, UserDefinedParameterType.Location, UserDefinedParameterType.Development);
		}

		protected override void OnConnectScenario()
		{
			userDefinedParameterDefinitionsBindingSource.DataSource = CurrentScenario.ScheduleDefinition.UserDefinedParameters;
			gridView1.RowColumnEnabled += new EventHandler<RowColumnEnabledEventArgs>(gridView1_RowColumnEnabled);
		}

		protected override void OnDisconnectScenario()
		{
			// Resetting to the item type rather than null keeps the grid's columns bound while no
			// scenario is connected. Unsubscribing with a new delegate still works because
			// delegates compare by target and method.
			userDefinedParameterDefinitionsBindingSource.DataSource = typeof(UserDefinedParameterDefinition);
			gridView1.RowColumnEnabled -= new EventHandler<RowColumnEnabledEventArgs>(gridView1_RowColumnEnabled);
		}

		protected override void OnLoadSettings(ApplicationSettings settings)
		{
			XElement el = settings["UserParametersGrid"];
			// These element names must match the ones OnSaveSettings writes.
			commonListControls1.SetLayoutXML(el.Element("commonListControls"));
			GridLayoutHelper.SetLayoutXML(gridView1, el.Element("grid"));
		}

		protected override void OnSaveSettings(ApplicationSettings settings)
		{
			settings.Set(
				new XElement("UserParametersGrid",
					new XElement("grid", GridLayoutHelper.GetLayoutXML(gridView1)),
					new XElement("commonListControls", commonListControls1.GetLayoutXML())
				));
		}

		private UserDefinedParameterDefinition SelectedUserParameter
		{
			// Yields null when the focused row is not a definition, for example when no row is
			// focused.
			get { return gridView1.GetRow(gridView1.FocusedRowHandle) as UserDefinedParameterDefinition; }
		}

		private void gridView1_RowColumnEnabled(object sender, RowColumnEnabledEventArgs e)
		{
			if (e.Column == colWeightBy)
			{
				UserDefinedParameterDefinition p = gridView1.GetRow(e.RowHandle) as UserDefinedParameterDefinition;
				if (p != null)
				{
					// Only WeightBy is affected: a Text parameter cannot edit it, and every other
					// type can.
					e.ColumnEnabled = p.Type != UserDefinedParameterType.Text;
				}
			}
		}
	}
}
