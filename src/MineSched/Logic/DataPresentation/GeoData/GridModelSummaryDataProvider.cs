/*
 * Wraps a grid model source so it can act as a summary data provider. Refreshing runs the grid
 * volume and tonnage report script and writes the resulting dictionary back through DataValues.
 * DataValues reads from and writes to the model itself, so the provider keeps no copy of the
 * summary. Equality and hashing follow the wrapped model.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Logic.GeoData;
using MineSched.Logic.Properties;

namespace MineSched.Logic.DataPresentation.GeoData
{
  public class GridModelSummaryDataProvider : SummaryDataProvider
  {
    private readonly GridModelSource gridModel;

    public GridModelSummaryDataProvider(GridModelSource model)
    {
      this.gridModel = model;
    }

    public GridModelSource GridModel { get { return this.gridModel; } }

    /// <summary>
    /// Refresh needs both the source and its Model reference, because the report script reads the
    /// schedule and folders from Model.
    /// </summary>
    public override bool CanRefreshData
    {
      get
      {
        return this.gridModel != null && this.gridModel.Model != null;
      }
    }

    public override IDictionary<string, SummaryData> DataValues
    {
      get
      {
        return gridModel.GetSummaryData();
      }
      set
      {
        // A null assignment is stored as an empty dictionary, so the model never receives null.
        gridModel.StoreSummaryData(value ?? new Dictionary<string, SummaryData>());
      }
    }

    /// <summary>
    /// Returns false without running anything when CanRefreshData is false.
    /// </summary>
    public override bool RefreshData(IScriptedTaskHost host)
    {
      if (!this.CanRefreshData)
        return false;

      host.Progress.SubTask = Localizer.Format(() => Resources.ScriptProgress_ProcessGridModelVolTonReport_Format, this.gridModel.Name);
      IDictionary<string, SummaryData> data = GridModelHelper.CreateScript_GetGridModelVolTonReport(this.gridModel, host);
      // The result is assigned inside host.RunOnUI instead of directly, and only when the script
      // helper returned a dictionary.
      if (data != null)
        host.RunOnUI(() => this.DataValues = data);
      return data != null;
    }

    public override bool Equals(object obj)
    {
      var rhs = obj as GridModelSummaryDataProvider;
      return rhs != null && rhs.GridModel == this.GridModel;
    }

    /// <summary>
    /// Hashes the same model that Equals compares, so providers that are equal hash alike.
    /// </summary>
    public override int GetHashCode()
    {
      return this.GridModel.GetHashCode();
    }
  }
}
