/*
 * Supplies summary report data for one block model source, keeping the data on the source itself
 * and reading or writing it through DataValues. RefreshData rebuilds that data. It first updates
 * the model's attributes when they are flagged as stale, then requests a material class report for
 * the owning scenario, honouring that scenario's partial-attribute setting. The result is stored
 * only when a report comes back. Two providers are equal when they wrap the same source, and the
 * hash code follows that source too.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using MineSched.Logic.GeoData;
using MineSched.Logic.Properties;
using MineSched.Model;
using MineSched.Model.GeoData;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Logic.DataPresentation.GeoData
{
    public class BlockModelSummaryDataProvider : SummaryDataProvider
    {
        private BlockModelSource blockModel;

        public BlockModelSummaryDataProvider(BlockModelSource model)
        {
            blockModel = model;
        }

        public BlockModelSource BlockModel
        {
            get { return blockModel; }
        }

        #region overridden properties

        public override bool CanRefreshData
        {
            // A refresh needs both the source and its loaded model, because RefreshData reads the
            // model's attribute flag and its schedule.
            get { return blockModel != null && blockModel.Model != null; }
        }

        public override IDictionary<string, SummaryData> DataValues
        {
            get { return BlockModel.GetSummaryData(); }
            // Assigning null stores an empty dictionary instead, so this setter never hands null
            // to the source.
            set { BlockModel.StoreSummaryData(value ?? new Dictionary<string, SummaryData>()); }
        }
        #endregion

        #region SummaryDataProviderFunctions
        public override bool RefreshData(IScriptedTaskHost host)
        {
            if (CanRefreshData)
            {
                host.Progress.SubTask = Localizer.Format(() => Resources.ScriptProgress_ProcessBMSummaryReport_Format, blockModel.Name);
                // Attributes are updated before the report is built, so the report works from
                // current values.
                if (blockModel.Model.AttributesNeedUpdating)
                    BlockModelHelper.UpdateAttributes(blockModel, host);

                var scenario = blockModel.Model.Schedule.Scenario;
                IDictionary<string, SummaryData> data = BlockModelHelper.GetBlockModelMaterialClassReport(
                    scenario,
                    BlockModel,
                    scenario.ScheduleDefinition.UsesPartialAttributes,
                    host);

                // A null report leaves the previously stored summary data untouched and makes the
                // refresh return false.
                if (data != null)
                {
                    DataValues = data;
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region boilerplate
        public override bool Equals(object obj)
        {
            var other = obj as BlockModelSummaryDataProvider;
            // Equality depends only on the wrapped source, which keeps it consistent with
            // GetHashCode.
            return other != null && other.BlockModel == BlockModel;
        }

        public override int GetHashCode()
        {
            return BlockModel.GetHashCode();
        }
        #endregion
    }
}
