/*
 * Edits the settings for writing bench plans into a GEMS workspace: an Active flag, the target
 * workspace, shrinkage and the field mappings. The checkbox, workspace box and shrinkage are bound
 * through one BindingSource to GemsBenchPlans, first as a type and then as the connected
 * scenario's instance. The workspace and the field mappings are read and written directly on the
 * scenario's settings through TargetWorkSpace and FieldMappings. Choosing a workspace repoints the
 * mapping editor, the editor's changes come back through FieldMappingsChanged, and each change of
 * Active enables or disables the other editors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.GEMS;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;
using MineSched.Model.GraphicalOutput;

namespace MineSched.UI.Production.Results.Detail
{
	[ToolboxItem(true)]
	public class GraphicalOutputGemsBenchPlans : ScenarioAwareControl
	{
		/// <summary>
		/// Set in the constructor before InitializeComponent, and read by
		/// InitializeComponentBindings to skip data binding in the designer.
		/// </summary>
		private readonly bool _designMode;

		private System.ComponentModel.IContainer components;
		private MineSched.UI.DX.MineSchedLayoutControl mineSchedLayoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup Root;
		private DevExpress.XtraEditors.ButtonEdit buttonEditTargetWorkspace;
		private DevExpress.XtraEditors.CheckEdit checkEditActive;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemActive;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTargetWorkspace;
		private System.Windows.Forms.BindingSource bindingSourceGemsBenchPlans;
		private MineSched.UI.DX.Editors.MineSchedSpinEdit mineSchedSpinEditShrinkage;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemShrinkage;
		private GemsFieldMappingEdit gemsFieldMappingEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFieldMappings;

		public GraphicalOutputGemsBenchPlans()
		{
			_designMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;

			InitializeComponent();

			InitializeComponentBindings();

			// The editor offers every member of GemsBenchPlansFieldMappingEnum, each limited to
			// the types GetFieldMappingTypes lists for it; a member missing there is offered with
			// no types.
			gemsFieldMappingEdit.SetFieldValuesFromEnum(typeof(GemsBenchPlansFieldMappingEnum), GetFieldMappingTypes());

			// Runs before any scenario is connected, so the editors start enabled or disabled from
			// the checkbox's initial state.
			UpdateView();

			CreateSuperTip();
		}
		
		private void InitializeComponentBindings()
		{
			// In the designer there is no scenario, so no bindings are added; binding to the
			// GemsBenchPlans type would otherwise be attempted at design time.
			if (_designMode)
			{
				return;
			}

			// Binding to the type first gives the binding source a schema, so the three bindings
			// below resolve their property names before any scenario supplies a real instance.
			bindingSourceGemsBenchPlans.DataSource = typeof(GemsBenchPlans);
			
			// The workspace box is read-only, so this binding only shows GeometrySourceSummary;
			// the workspace itself changes only through the ellipsis button.
			buttonEditTargetWorkspace.DataBindings.Add("EditValue", bindingSourceGemsBenchPlans, "GeometrySourceSummary", true,
			                                           DataSourceUpdateMode.OnPropertyChanged);

			mineSchedSpinEditShrinkage.DataBindings.Add("EditValue", bindingSourceGemsBenchPlans, "Shrinkage", true, DataSourceUpdateMode.OnPropertyChanged);

			checkEditActive.DataBindings.Add("EditValue", bindingSourceGemsBenchPlans, "Active", true, DataSourceUpdateMode.OnPropertyChanged);
		}

		protected override void OnConnectScenario()
		{
			// The bound instance is swapped before UpdateView so the Active checkbox already shows
			// the scenario's value when the editors are enabled or disabled from it.
			bindingSourceGemsBenchPlans.DataSource = CurrentScenario.DefaultSettings.GraphicalOutputGemsBenchPlans;
			// The mapping editor is not data bound, so it is loaded by hand: TargetAddress gives
			// an empty string when no workspace is set, and the FieldMappings getter never returns
			// null.
			gemsFieldMappingEdit.WorkspaceUrl = TargetAddress;
			gemsFieldMappingEdit.FieldMappings = FieldMappings;
			UpdateView();
		}


		protected override void OnDisconnectScenario()
		{
			// Resetting to the type keeps the bindings valid while detaching the editors from the
			// old scenario's settings.
			bindingSourceGemsBenchPlans.DataSource = typeof(GemsBenchPlans);
		}

		/// <summary>
		/// Null when no scenario is connected or when the scenario's settings hold no workspace.
		/// </summary>
		private GemsGeometrySource TargetWorkSpace
		{
			get
			{
				return CurrentScenario == null ? null : CurrentScenario.DefaultSettings.GraphicalOutputGemsBenchPlans.GeometrySource;
			}
			set
			{
				// Assumes a connected scenario; unlike the getter, this setter does not check
				// CurrentScenario for null. The field mapping editor is repointed at the new
				// workspace so its field list follows the selection, and a null source clears it
				// to an empty address.
				CurrentScenario.DefaultSettings.GraphicalOutputGemsBenchPlans.GeometrySource = value;
			    gemsFieldMappingEdit.WorkspaceUrl = value == null ? string.Empty : value.FinalAddress;
			}
		}

		/// <summary>
		/// The address of the chosen workspace, or an empty string when there is none, so the
		/// mapping editor never gets null from here.
		/// </summary>
		private string TargetAddress
		{
			get
			{
				var tws = TargetWorkSpace;
				return tws != null ? tws.FinalAddress : string.Empty;
			}
		}

		/// <summary>
		/// Every editor except the checkbox follows the Active state, so an inactive export cannot
		/// be edited.
		/// </summary>
		private void UpdateView()
		{
			buttonEditTargetWorkspace.Enabled = checkEditActive.Checked;
			mineSchedSpinEditShrinkage.Enabled = checkEditActive.Checked;
		    gemsFieldMappingEdit.Enabled = checkEditActive.Checked;
		}

		private void buttonEditTargetWorkspace_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Only a GemsGeometrySource result is kept; a cancelled dialog or any other source
			// type yields null and leaves the current target unchanged.
			var newTargetWorkspace = FileDialogHelper.OpenGeometrySource(ScenarioReference.CurrentScenario.WorkingDirectory, TargetWorkSpace, Properties.Resources.GraphicalOutputGemsSelectProjectTitle, WorkspaceTypes.StringTypesForWriteBack, false, false, new[] { FileTypes.GemsWorkspace }) as GemsGeometrySource;
			if (newTargetWorkspace != null)
			{
				TargetWorkSpace = newTargetWorkspace;
			}
		}

		/// <summary>
		/// Calling UpdateView on every change keeps the Enabled state of the three other editors
		/// equal to the checkbox.
		/// </summary>
		private void checkEditActive_CheckedChanged(object sender, EventArgs e)
		{
			UpdateView();
		}

		private IList<GemsFieldMapping> FieldMappings
		{
            get
            {
                // Returns a fresh empty list both when no scenario is connected and when the
                // stored mappings are null, so callers never receive null.
                return CurrentScenario != null ? CurrentScenario.DefaultSettings.GraphicalOutputGemsBenchPlans.FieldMappings ?? new List<GemsFieldMapping>() : new List<GemsFieldMapping>();
            }
			set
			{
				// A null list or a missing scenario is ignored, leaving the stored mappings
				// unchanged.
				if (value != null && CurrentScenario != null)
				{
					// The list is stored as given, so callers pass a copy; UpdateView then
					// reapplies the Active state.
					CurrentScenario.DefaultSettings.GraphicalOutputGemsBenchPlans.FieldMappings = value;
					UpdateView();
				}
			}
		}

		private Dictionary<object, IEnumerable<Type>> GetFieldMappingTypes()
		{
			// Each mapping key lists the value types the field may hold; Elevation,
			// MiningOrFillDirection and BenchHeight are double, LocationName and GroupName are
			// string, PeriodStartDate and PeriodEndDate are DateTime, and PeriodNumber is int.
			return new Dictionary<object, IEnumerable<Type>>
			{
				{GemsBenchPlansFieldMappingEnum.Elevation, new[] {typeof(double)}},
				{GemsBenchPlansFieldMappingEnum.MiningOrFillDirection, new[] {typeof(double)}},
				{GemsBenchPlansFieldMappingEnum.LocationName, new[] {typeof(string)}},
				{GemsBenchPlansFieldMappingEnum.GroupName, new[] {typeof(string)}},
				{GemsBenchPlansFieldMappingEnum.BenchHeight, new[] {typeof(double)}},
				{GemsBenchPlansFieldMappingEnum.PeriodStartDate, new[] {typeof(DateTime)}},
				{GemsBenchPlansFieldMappingEnum.PeriodNumber, new[] {typeof(int)}},
				{GemsBenchPlansFieldMappingEnum.PeriodEndDate, new[] {typeof(DateTime)}},
			};
		}

		private void gemsFieldMappingEdit_FieldMappingsChanged(object sender, EventArgs e)
		{
            // ToList copies the editor's mappings so the stored settings do not share the editor's
            // own collection.
            FieldMappings = gemsFieldMappingEdit.FieldMappings.ToList();
		}

		/// <summary>
		/// Only the Active checkbox and the workspace box get tips, each built from a localised
		/// description and caption.
		/// </summary>
		private void CreateSuperTip()
		{
			checkEditActive.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.GraphicalOutputGemsBenchPlanActive_Description), Localizer.Format(() => Properties.Resources.GraphicalOutputGemsBenchPlanActive_Caption), null);
			buttonEditTargetWorkspace.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.GraphicalOutputGemsTargetworkspace_Description), Localizer.Format(() => Properties.Resources.GraphicalOutputGemsTargetworkspace_Caption), null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The four editors sit in one column of layout rows: Active, target workspace, shrinkage
		/// and field mappings. The handlers for the workspace button, the checkbox and the mapping
		/// editor are attached here, so none of them runs before this call.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			mineSchedLayoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
			gemsFieldMappingEdit = new GemsFieldMappingEdit();
			mineSchedSpinEditShrinkage = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
			bindingSourceGemsBenchPlans = new System.Windows.Forms.BindingSource(components);
			buttonEditTargetWorkspace = new DevExpress.XtraEditors.ButtonEdit();
			checkEditActive = new DevExpress.XtraEditors.CheckEdit();
			Root = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControlItemActive = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemTargetWorkspace = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemShrinkage = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemFieldMappings = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(runTimeCustomisationComponent1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(mineSchedLayoutControl1)).BeginInit();
			mineSchedLayoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(mineSchedSpinEditShrinkage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(bindingSourceGemsBenchPlans)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(buttonEditTargetWorkspace.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(checkEditActive.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(Root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItemActive)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItemTargetWorkspace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItemShrinkage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItemFieldMappings)).BeginInit();
			SuspendLayout();
			// 
			// mineSchedLayoutControl1
			// 
			mineSchedLayoutControl1.AllowCustomizationMenu = false;
			mineSchedLayoutControl1.AutoSize = true;
			mineSchedLayoutControl1.Controls.Add(gemsFieldMappingEdit);
			mineSchedLayoutControl1.Controls.Add(mineSchedSpinEditShrinkage);
			mineSchedLayoutControl1.Controls.Add(buttonEditTargetWorkspace);
			mineSchedLayoutControl1.Controls.Add(checkEditActive);
			mineSchedLayoutControl1.Location = new System.Drawing.Point(0, 0);
			mineSchedLayoutControl1.Name = "mineSchedLayoutControl1";
			mineSchedLayoutControl1.Root = Root;
			mineSchedLayoutControl1.Size = new System.Drawing.Size(599, 119);
			mineSchedLayoutControl1.TabIndex = 0;
			mineSchedLayoutControl1.Text = "mineSchedLayoutControl1";
			// 
			// gemsFieldMappingEdit
			// 
			gemsFieldMappingEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			gemsFieldMappingEdit.Location = new System.Drawing.Point(94, 94);
			gemsFieldMappingEdit.Name = "gemsFieldMappingEdit";
			gemsFieldMappingEdit.Size = new System.Drawing.Size(500, 20);
			gemsFieldMappingEdit.TabIndex = 9;
			gemsFieldMappingEdit.FieldMappingsChanged += new System.EventHandler(gemsFieldMappingEdit_FieldMappingsChanged);
			// 
			// mineSchedSpinEditShrinkage
			// 
			mineSchedSpinEditShrinkage.EditValue = new decimal(new int[] {
				0,
				0,
				0,
				0});
			mineSchedSpinEditShrinkage.Location = new System.Drawing.Point(94, 64);
			mineSchedSpinEditShrinkage.MaximumSize = new System.Drawing.Size(100, 0);
			mineSchedSpinEditShrinkage.MinimumSize = new System.Drawing.Size(100, 0);
			mineSchedSpinEditShrinkage.Name = "mineSchedSpinEditShrinkage";
			mineSchedSpinEditShrinkage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(unchecked((DevExpress.XtraEditors.Controls.ButtonPredefines)(-5)), "", -1, true, false, false, (DevExpress.XtraEditors.ImageLocation)2, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
			mineSchedSpinEditShrinkage.Properties.Mask.EditMask = "P";
			mineSchedSpinEditShrinkage.Properties.MaxValue = new decimal(new int[] {
				90,
				0,
				0,
				0});
			mineSchedSpinEditShrinkage.Size = new System.Drawing.Size(100, 20);
			mineSchedSpinEditShrinkage.StyleController = mineSchedLayoutControl1;
			mineSchedSpinEditShrinkage.TabIndex = 7;
			// 
			// buttonEditTargetWorkspace
			// 
			buttonEditTargetWorkspace.Location = new System.Drawing.Point(94, 34);
			buttonEditTargetWorkspace.MaximumSize = new System.Drawing.Size(500, 0);
			buttonEditTargetWorkspace.MinimumSize = new System.Drawing.Size(500, 0);
			buttonEditTargetWorkspace.Name = "buttonEditTargetWorkspace";
			buttonEditTargetWorkspace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			buttonEditTargetWorkspace.Properties.ReadOnly = true;
			buttonEditTargetWorkspace.Size = new System.Drawing.Size(500, 20);
			buttonEditTargetWorkspace.StyleController = mineSchedLayoutControl1;
			buttonEditTargetWorkspace.TabIndex = 5;
			buttonEditTargetWorkspace.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(buttonEditTargetWorkspace_ButtonClick);
			// 
			// checkEditActive
			// 
			checkEditActive.Location = new System.Drawing.Point(94, 5);
			checkEditActive.Name = "checkEditActive";
			checkEditActive.Properties.Caption = "";
			checkEditActive.Size = new System.Drawing.Size(500, 19);
			checkEditActive.StyleController = mineSchedLayoutControl1;
			checkEditActive.TabIndex = 4;
			checkEditActive.CheckedChanged += new System.EventHandler(checkEditActive_CheckedChanged);
			// 
			// Root
			// 
			Root.CustomizationFormText = "Root";
			Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			Root.GroupBordersVisible = false;
			Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				layoutControlItemActive,
				layoutControlItemTargetWorkspace,
				layoutControlItemShrinkage,
				layoutControlItemFieldMappings});
			Root.Location = new System.Drawing.Point(0, 0);
			Root.Name = "Root";
			Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			Root.Size = new System.Drawing.Size(599, 119);
			Root.Text = "Root";
			Root.TextVisible = false;
			// 
			// layoutControlItemActive
			// 
			layoutControlItemActive.Control = checkEditActive;
			layoutControlItemActive.CustomizationFormText = "Active";
			layoutControlItemActive.Location = new System.Drawing.Point(0, 0);
			layoutControlItemActive.Name = "layoutControlItemActive";
			layoutControlItemActive.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
			layoutControlItemActive.Size = new System.Drawing.Size(599, 29);
			layoutControlItemActive.Text = "Active";
			layoutControlItemActive.TextSize = new System.Drawing.Size(86, 13);
			// 
			// layoutControlItemTargetWorkspace
			// 
			layoutControlItemTargetWorkspace.Control = buttonEditTargetWorkspace;
			layoutControlItemTargetWorkspace.CustomizationFormText = "Target workspace";
			layoutControlItemTargetWorkspace.Location = new System.Drawing.Point(0, 29);
			layoutControlItemTargetWorkspace.Name = "layoutControlItemTargetWorkspace";
			layoutControlItemTargetWorkspace.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
			layoutControlItemTargetWorkspace.Size = new System.Drawing.Size(599, 30);
			layoutControlItemTargetWorkspace.Text = "Target workspace";
			layoutControlItemTargetWorkspace.TextSize = new System.Drawing.Size(86, 13);
			// 
			// layoutControlItemShrinkage
			// 
			layoutControlItemShrinkage.Control = mineSchedSpinEditShrinkage;
			layoutControlItemShrinkage.CustomizationFormText = "Shrinkage";
			layoutControlItemShrinkage.Location = new System.Drawing.Point(0, 59);
			layoutControlItemShrinkage.Name = "layoutControlItemShrinkage";
			layoutControlItemShrinkage.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
			layoutControlItemShrinkage.Size = new System.Drawing.Size(599, 30);
			layoutControlItemShrinkage.Text = "Shrinkage";
			layoutControlItemShrinkage.TextSize = new System.Drawing.Size(86, 13);
			// 
			// layoutControlItemFieldMappings
			// 
			layoutControlItemFieldMappings.Control = gemsFieldMappingEdit;
			layoutControlItemFieldMappings.CustomizationFormText = "Field mappings";
			layoutControlItemFieldMappings.Location = new System.Drawing.Point(0, 89);
			layoutControlItemFieldMappings.Name = "layoutControlItemFieldMappings";
			layoutControlItemFieldMappings.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
			layoutControlItemFieldMappings.Size = new System.Drawing.Size(599, 30);
			layoutControlItemFieldMappings.Text = "Field mappings";
			layoutControlItemFieldMappings.TextSize = new System.Drawing.Size(86, 13);
			// 
			// GraphicalOutputGemsBenchPlans
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(mineSchedLayoutControl1);
			Name = "GraphicalOutputGemsBenchPlans";
			Size = new System.Drawing.Size(623, 145);
			((System.ComponentModel.ISupportInitialize)(runTimeCustomisationComponent1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(mineSchedLayoutControl1)).EndInit();
			mineSchedLayoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(mineSchedSpinEditShrinkage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(bindingSourceGemsBenchPlans)).EndInit();
			((System.ComponentModel.ISupportInitialize)(buttonEditTargetWorkspace.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(checkEditActive.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(Root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItemActive)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItemTargetWorkspace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItemShrinkage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItemFieldMappings)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
