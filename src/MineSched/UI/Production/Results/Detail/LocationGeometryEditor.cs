/*
 * Shows location geometry items in a grid with read-only image and name columns and two editable
 * UpperDTM and LowerDTM columns. The Geometry setter fills a list that the binding source serves
 * to the grid. Both editable columns share one button editor. Its click handler reads the
 * scenario's working directory to open a geometry-source dialog, then writes the serialized choice
 * back into the open cell. The scenario connect and disconnect hooks do nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

using MineSched.UI.GEMS;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;
using GeometrySourceTypes = MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing.Drawing2D;
namespace MineSched.UI.Production.Results.Detail
{
  public class LocationGeometryEditor : ScenarioAwareControl
  {
    /// <summary>
    /// The one list the binding source serves; the grid edits these same item objects in place.
    /// </summary>
    private List<LocationGeometryItem> geometry;

    private IContainer components;
    private MineSched.UI.DX.Grids.MineSchedGridControl gridControl1;
    private MineSched.UI.DX.Grids.MineSchedGridView gridView1;
    private GridColumn colName;
    private GridColumn colImage;
    private RepositoryItemPictureEdit repositoryItemPictureEdit2;
    private GridColumn colUpperDTMFilename;
    private RepositoryItemButtonEdit repositoryItemDTMPicker;
    private GridColumn colLowerDTMFilename;
    private RepositoryItemImageEdit repositoryItemImageEdit1;
    private RepositoryItemPictureEdit repositoryItemPictureEdit1;
    private BindingSource locationGeometryItemBindingSource;

    public LocationGeometryEditor()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Hidden so the designer never writes this list into InitializeComponent.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IEnumerable<LocationGeometryItem> Geometry
    {
      get
      {
        // Null until the setter has run once.
        return geometry;
      }

      set
      {
        // The list is created once and handed to the binding source; later sets refill that same
        // list so the grid keeps its data source. A null value leaves the list empty.
        if (geometry == null)
        {
          geometry = new List<LocationGeometryItem>();
          locationGeometryItemBindingSource.DataSource = geometry;
        }

        geometry.Clear();

        if (value != null)
        {
          geometry.AddRange(value);
        }

        // A List raises no change events, so without this reset the grid would keep showing the
        // old rows; false says the item properties are unchanged.
        locationGeometryItemBindingSource.ResetBindings(false);
      }
    }

    protected override void Dispose(bool disposing)
    {
      // The list is emptied whether or not disposing is true, so its items are released even on
      // the finalizer path.
      if (geometry != null)
      {
        geometry.Clear();
      }

      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// CurrentScenario is read only when the picker button is clicked, so no work is needed here.
    /// </summary>
    protected override void OnConnectScenario()
    {
    }

    protected override void OnDisconnectScenario()
    {
    }

    /// <summary>
    /// Shared by the upper and lower columns; setting EditValue on the sender writes to whichever
    /// cell is open. Its current text is parsed so the dialog starts at the existing source.
    /// </summary>
    private void repositoryItemDTMPicker_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      var editor = sender as BaseEdit;
      if (editor != null)
      {
        var value = editor.Text;
        var source = GeometrySourceFactory.FromSerialized(CurrentScenario.WorkingDirectory, value);
        // The dialog is limited to Tin workspaces and triangulation data.
        var newSource = FileDialogHelper.OpenGeometrySource(CurrentScenario.WorkingDirectory, source, Localizer.Format(() => Resources.ChooseDTM_Title), WorkspaceTypes.Tin, false, GeometrySourceTypes.GeometryDataType.Triangulation);
        // Null means no source was chosen, and the cell keeps its value.
        if (newSource != null)
        {
          editor.EditValue = GeometrySourceFactory.ToSerialized(newSource);
        }
      }
    }

    /// <summary>
    /// The binding source starts typed to LocationGeometryItem so the columns bind by field name
    /// before any data arrives.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(LocationGeometryEditor));
      AppearanceObjectEx appearanceObjectEx1 = new AppearanceObjectEx();
      AppearanceObjectEx appearanceObjectEx2 = new AppearanceObjectEx();
      AppearanceObjectEx appearanceObjectEx3 = new AppearanceObjectEx();
      gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
      locationGeometryItemBindingSource = new BindingSource(components);
      gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
      colImage = new GridColumn();
      repositoryItemPictureEdit2 = new RepositoryItemPictureEdit();
      colName = new GridColumn();
      colUpperDTMFilename = new GridColumn();
      repositoryItemDTMPicker = new RepositoryItemButtonEdit();
      colLowerDTMFilename = new GridColumn();
      repositoryItemImageEdit1 = new RepositoryItemImageEdit();
      repositoryItemPictureEdit1 = new RepositoryItemPictureEdit();
      ((ISupportInitialize)runTimeCustomisationComponent1).BeginInit();
      ((ISupportInitialize)gridControl1).BeginInit();
      ((ISupportInitialize)locationGeometryItemBindingSource).BeginInit();
      ((ISupportInitialize)gridView1).BeginInit();
      ((ISupportInitialize)repositoryItemPictureEdit2).BeginInit();
      ((ISupportInitialize)repositoryItemDTMPicker).BeginInit();
      ((ISupportInitialize)repositoryItemImageEdit1).BeginInit();
      ((ISupportInitialize)repositoryItemPictureEdit1).BeginInit();
      SuspendLayout();
      // 
      // gridControl1
      // 
      gridControl1.DataSource = locationGeometryItemBindingSource;
      resources.ApplyResources(gridControl1, "gridControl1");
      gridControl1.MainView = gridView1;
      gridControl1.Name = "gridControl1";
      gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
        repositoryItemImageEdit1,
        repositoryItemPictureEdit1,
        repositoryItemPictureEdit2,
        repositoryItemDTMPicker});
      gridControl1.ViewCollection.AddRange(new BaseView[] {
        gridView1});
      // 
      // locationGeometryItemBindingSource
      // 
      locationGeometryItemBindingSource.DataSource = typeof(LocationGeometryItem);
      // 
      // gridView1
      // 
      gridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
      gridView1.Appearance.Empty.BackColor = Color.White;
      gridView1.Appearance.Empty.BackColor2 = Color.FromArgb(200, 229, 255);
      gridView1.Appearance.Empty.GradientMode = LinearGradientMode.ForwardDiagonal;
      gridView1.Appearance.Empty.Options.UseBackColor = true;
      gridView1.Appearance.FocusedRow.BackColor = Color.LightBlue;
      gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
      gridView1.Appearance.HideSelectionRow.BackColor = Color.LightSteelBlue;
      gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
      gridView1.Appearance.SelectedRow.BackColor = Color.LightBlue;
      gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
      appearanceObjectEx2.ForeColor = Color.FromArgb(135, 155, 245);
      appearanceObjectEx2.Options.UseForeColor = true;
      gridView1.CellValueDefaultAppearance = appearanceObjectEx2;
      gridView1.Columns.AddRange(new GridColumn[] {
        colImage,
        colName,
        colUpperDTMFilename,
        colLowerDTMFilename});
      gridView1.CommonControls = null;
      gridView1.GridControl = gridControl1;
      appearanceObjectEx3.BackColor = Color.FromArgb(224, 224, 224);
      appearanceObjectEx3.ForeColor = Color.Gray;
      appearanceObjectEx3.Options.UseBackColor = true;
      appearanceObjectEx3.Options.UseForeColor = true;
      gridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
      gridView1.IndicatorWidth = 30;
      gridView1.Name = "gridView1";
      gridView1.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
      gridView1.OptionsDetail.EnableMasterViewMode = false;
      gridView1.OptionsNavigation.AutoFocusNewRow = true;
      gridView1.OptionsSelection.MultiSelect = true;
      gridView1.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
      gridView1.OptionsView.ShowGroupPanel = false;
      gridView1.OptionsView.ShowIndicator = false;
      gridView1.RowHeight = 30;
      // 
      // colImage
      // 
      resources.ApplyResources(colImage, "colImage");
      colImage.ColumnEdit = repositoryItemPictureEdit2;
      colImage.FieldName = "Image";
      colImage.Name = "colImage";
      colImage.OptionsColumn.AllowEdit = false;
      colImage.OptionsColumn.FixedWidth = true;
      colImage.OptionsColumn.ReadOnly = true;
      colImage.OptionsColumn.ShowCaption = false;
      // 
      // repositoryItemPictureEdit2
      // 
      repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
      repositoryItemPictureEdit2.SizeMode = PictureSizeMode.Zoom;
      // 
      // colName
      // 
      resources.ApplyResources(colName, "colName");
      colName.FieldName = "Name";
      colName.Name = "colName";
      colName.OptionsColumn.AllowEdit = false;
      colName.OptionsColumn.ReadOnly = true;
      // 
      // colUpperDTMFilename
      // 
      resources.ApplyResources(colUpperDTMFilename, "colUpperDTMFilename");
      colUpperDTMFilename.ColumnEdit = repositoryItemDTMPicker;
      colUpperDTMFilename.FieldName = "UpperDTM";
      colUpperDTMFilename.Name = "colUpperDTMFilename";
      // 
      // repositoryItemDTMPicker
      // 
      resources.ApplyResources(repositoryItemDTMPicker, "repositoryItemDTMPicker");
      repositoryItemDTMPicker.Buttons.AddRange(new EditorButton[] {
        new EditorButton()});
      repositoryItemDTMPicker.Name = "repositoryItemDTMPicker";
      repositoryItemDTMPicker.ButtonClick += new ButtonPressedEventHandler(repositoryItemDTMPicker_ButtonClick);
      // 
      // colLowerDTMFilename
      // 
      resources.ApplyResources(colLowerDTMFilename, "colLowerDTMFilename");
      colLowerDTMFilename.ColumnEdit = repositoryItemDTMPicker;
      colLowerDTMFilename.FieldName = "LowerDTM";
      colLowerDTMFilename.Name = "colLowerDTMFilename";
      // 
      // repositoryItemImageEdit1
      // 
      resources.ApplyResources(repositoryItemImageEdit1, "repositoryItemImageEdit1");
      repositoryItemImageEdit1.Buttons.AddRange(new EditorButton[] {
        new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemImageEdit1.Buttons"))});
      repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
      // 
      // repositoryItemPictureEdit1
      // 
      repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
      repositoryItemPictureEdit1.ShowMenu = false;
      repositoryItemPictureEdit1.SizeMode = PictureSizeMode.Zoom;
      // 
      // LocationGeometryEditor
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(gridControl1);
      Name = "LocationGeometryEditor";
      ((ISupportInitialize)runTimeCustomisationComponent1).EndInit();
      ((ISupportInitialize)gridControl1).EndInit();
      ((ISupportInitialize)locationGeometryItemBindingSource).EndInit();
      ((ISupportInitialize)gridView1).EndInit();
      ((ISupportInitialize)repositoryItemPictureEdit2).EndInit();
      ((ISupportInitialize)repositoryItemDTMPicker).EndInit();
      ((ISupportInitialize)repositoryItemImageEdit1).EndInit();
      ((ISupportInitialize)repositoryItemPictureEdit1).EndInit();
      ResumeLayout(false);
    }
  }
}
