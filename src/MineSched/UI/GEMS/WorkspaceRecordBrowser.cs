/*
 * A dialog that shows a table of header records in a read-only grid, lets the user pick one or
 * more rows, and returns their Index_PK values. Which columns show comes from a '|'-separated
 * setting in the current scenario's application settings, keyed by workspace type; without a
 * non-empty setting a fixed list of columns is hidden. When the dialog closes with OK, the chosen
 * keys go into SelectedHeaderTablePkeys, and the columns then visible are written back into the
 * same setting element for the next opening.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.UI.App;
using MineSched.UI.Core.Properties;
using SharedGeometryModelWrapper.Gems;
using WorkspaceType = SharedGeometryModelWrapper.Gems.WorkspaceType;
using System.Collections.Generic;

namespace MineSched.UI.GEMS
{
  public partial class WorkspaceRecordBrowser : DevExpress.XtraEditors.XtraForm
  {
    public WorkspaceRecordBrowser(DataTable headerRecords, bool multiSelect, WorkspaceType workspaceType)
    {
      InitializeComponent();

      gridView1.OptionsSelection.MultiSelect = multiSelect;

      HeaderTable = headerRecords;
      workspaceDetailsGridControl.DataSource = HeaderTable;
      // The data source must be bound and initialized before SetupVisibleColumns, so that the grid
      // has already created one column per table field.
      workspaceDetailsGridControl.ForceInitialize();

      Icon = Resources.minesched_icon;

      SetupVisibleColumns(workspaceDetailsGridControl.DefaultView, workspaceType);
    }

    private DataTable HeaderTable
    {
      get; set;
    }

    public int[] SelectedHeaderTablePkeys
    {
      get;
      private set;
    }

    /// <summary>
    /// Row handles are taken to be DataTable row positions; every row whose Index_PK is in the
    /// array gets selected, and focus ends on the last match.
    /// </summary>
    public void SetSelectedRows(int[] selectedRowIndexes)
    {
      gridView1.UnselectRow(0);

      for (int i = HeaderTable.Rows.Count, rowHandle = 0; rowHandle < i; rowHandle++)
      {
        if (selectedRowIndexes.Contains((int)HeaderTable.Rows[rowHandle]["Index_PK"]))
        {
          gridView1.SelectRow(rowHandle);
          gridView1.FocusedRowHandle = rowHandle;
        }
      }
    }

    /// <summary>
    /// The string value is the stored settings key, so changing it orphans settings already saved
    /// in scenarios.
    /// </summary>
    const string GemsVisibleHeaderColumnsTriangulation = "GemsVisibleHeaderColumnsTriangluation";

    const string GemsVisibleHeaderColumnsPolyline = "GemsVisibleHeaderColumnsPolyline";

    private List<string> _visibleColumns;

    XElement _configurationElement;

    /// <summary>
    /// The shell is the first open form implementing IApplicationShell. With no shell, scenario or
    /// setting, _configurationElement stays null and nothing is saved on close; an element with an
    /// empty value still gets written on close.
    /// </summary>
    private void GetVisibleColumns(WorkspaceType workspaceType)
    {

      IApplicationShell shell = null;
      for (int i = 0; i < Application.OpenForms.Count && shell == null; i++)
      {
        shell = Application.OpenForms[i] as IApplicationShell;
      }

      if (shell != null && shell.ScenarioReference != null && shell.ScenarioReference.CurrentScenario != null)
      {
        var scenario = shell.ScenarioReference.CurrentScenario;

        _configurationElement = scenario.ApplicationSettings[GetConfigurationKey(workspaceType)];
        if (_configurationElement != null && !string.IsNullOrEmpty(_configurationElement.Value))
        {
          // Empty entries are dropped, so "a||b|" yields the names a and b.
          _visibleColumns = new List<string>(_configurationElement.Value.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        }
      }
    }

    static string GetConfigurationKey(WorkspaceType workspaceType)
    {
      // TYPE_TIN uses the triangulation key; every other workspace type shares the polyline key.
      return workspaceType == WorkspaceType.TYPE_TIN ?
      GemsVisibleHeaderColumnsTriangulation : GemsVisibleHeaderColumnsPolyline;
    }


    static readonly string[] DefaultHiddenColumnNames = new[] { "VARIANT", "VARIANTEX", "LOCATIONX", "LOCATIONY", "LOCATIONZ" };

    private void SetupVisibleColumns(DevExpress.XtraGrid.Views.Base.BaseView view, WorkspaceType workspaceType)
    {
      this.GetVisibleColumns(workspaceType);

      var gridView = view as GridView;
      if (gridView != null)
      {
        foreach (var col in gridView.Columns.Cast<GridColumn>())
        {
          col.Visible = ShowColumn(col.FieldName, workspaceType);

          if (string.Equals(col.FieldName, "index_pk", StringComparison.OrdinalIgnoreCase))
          {
            col.VisibleIndex = 0;
          }
        }
      }
    }

    /// <summary>
    /// A saved list fully decides visibility; otherwise every column except the five defaults
    /// shows. Both checks ignore case.
    /// </summary>
    private bool ShowColumn(string columnName, WorkspaceType workspaceType)
    {
      if (_visibleColumns == null || _visibleColumns.Count == 0)
      {
        return !DefaultHiddenColumnNames.Contains(columnName, StringComparer.OrdinalIgnoreCase);
      }
      else
      {
        return _visibleColumns.Contains(columnName, StringComparer.OrdinalIgnoreCase);
      }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      base.OnFormClosing(e);

      // OK becomes Cancel when the table has no Index_PK column, so the lookup below never reads a
      // missing column; on cancel SelectedHeaderTablePkeys keeps its earlier value.
      if (DialogResult == System.Windows.Forms.DialogResult.OK)
      {
        if (HeaderTable.Columns["Index_PK"] == null)
        {
          DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
      }

      if (DialogResult != System.Windows.Forms.DialogResult.OK)
        return;

      var selectedRows = gridView1.GetSelectedRows();
      var pkeyIndices = new int[selectedRows.Length];
      for (int i = 0; i < pkeyIndices.Length; i++)
      {
        var selectedRowIndex = selectedRows[i];
        // The Index_PK cell must hold an Int32 for this cast; with no selected rows the result is
        // an empty array.
        pkeyIndices[i] = (int)(gridView1.GetRow(selectedRowIndex) as DataRowView).Row["Index_PK"];
      }

      SelectedHeaderTablePkeys = pkeyIndices;
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      if (DialogResult == System.Windows.Forms.DialogResult.OK && _configurationElement != null)
      {
        var visibleColumns = new List<string>();
        foreach (var col in gridView1.VisibleColumns.Cast<GridColumn>())
        {
          // Names are saved lowercase, which is harmless because ShowColumn compares without case.
          visibleColumns.Add(col.FieldName.ToLowerInvariant());
        }

        _configurationElement.Value = string.Join("|", visibleColumns);
      }

      base.OnFormClosed(e);
    }

  }
}
