/*
 * Supplies the string centroid specifics to the generic file model summary base: the update step,
 * which hands this provider to StringModelHelper, and the progress text that names the model.
 * Equality and hashing follow ModelSource, so two providers built on the same source compare
 * equal.
 */
using System.Collections.Generic;
using MineSched.Logic.GeoData;
using MineSched.Model;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Logic.Properties;

namespace MineSched.Logic.DataPresentation.GeoData
{
  public class StringCentroidModelSummaryDataProvider : SimpleFileModelSummaryDataProvider<StringCentroidModelSource>
  {
    public StringCentroidModelSummaryDataProvider(StringCentroidModelSource model)
      : base(model)
    {
    }

    public override bool Equals(object obj)
    {
      var rhs = obj as StringCentroidModelSummaryDataProvider;
      return rhs != null && rhs.ModelSource == this.ModelSource;
    }

    public override int GetHashCode()
    {
      return this.ModelSource.GetHashCode();
    }

    /// <summary>
    /// The helper is given this provider itself, not the host.
    /// </summary>
    protected override IDictionary<string, SummaryData> DoUpdateSummaryData(IScriptedTaskHost host)
    {
      return StringModelHelper.UpdateSummaryData(this);
    }
    protected override string GetRefreshScriptFeedabckText()
    {
    return Localizer.Format(() => Resources.ScriptProgress_ProcessStringModelVolTonReport_Format, this.ModelSource.Name);
    }
  }
}
