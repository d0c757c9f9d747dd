/*
 * Builds development-heading solids for the dashboard animation. If progress is already
 * cancelling, GenerateAnimationObjects does nothing. Otherwise CreateHeadings loads scheduled
 * development progress into the scenario and cuts the design headings into scheduled chunks. It
 * then builds a wall solid for each chunk and emits it as a development MeshForPeriod, coloured
 * with the schedule's wall-solid colour and tagged with the heading's name and distance range.
 * Cancellation is checked again before each chunk, so a cancel can stop output part way through.
 */
using System.Linq;
using MineSched.Logic.Development;
using MineSched.Logic.Outputs;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Results.Tables;
using MineSched.Results3D;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using TriangleMesh = MineSched.Maths.TriangleMesh;

namespace MineSched.UI.Production.ScheduleDashboard.Parts.VisualisationDrawing
{
    class HeadingsGeometryGenerator : AnimationObjectGenerator
    {
        public HeadingsGeometryGenerator(Scenario scenario, IScheduleResultsReader results, ITaskQueue taskQueue, IProgressFeedback progress)
            : base(scenario, results, taskQueue, progress)
        {
        }

        protected override void GenerateAnimationObjects()
        {
            if (progress.Cancelling == false)
            {
                CreateHeadings();
            }
        }

        private void CreateHeadings()
        {
            var centrelineCache = new CentrelineCache();
            var scenario = CurrentScenario;

            // This runs on the scenario before the chunks are built from that same scenario.
            SchedulingHelper.LoadScheduledDevelopmentProgress(scenario);

            Heading[] headings = scenario.ScheduleDefinition.DevelopmentSetup.Design.Headings;
            FixedBindingList<MaterialQualityDefinition> materialQualityDefinitions = scenario.ScheduleDefinition.MaterialQualityDefinitions;
            FixedBindingList<UserDefinedParameterDefinition> userDefinedParameters = scenario.ScheduleDefinition.UserDefinedParameters;

            // ToArray materialises every chunk before any solid is built.
            Chunk[] chunks = OutputsHelper.CreateScheduledDevelopmentChunks(
                scenario, headings, materialQualityDefinitions, userDefinedParameters, string.Empty, centrelineCache
                ).ToArray();

            foreach (Chunk chunk in chunks)
            {
                if (progress.Cancelling)
                {
                    return;
                }

                TriangleMesh solid = WallGeneration.CreateSolid(scenario, chunk);
                // A chunk with no StringID gets period 0.
                int period = chunk.StringID.GetValueOrDefault();
                // The end distance is start plus length. For example, start 12.5 and length 4 give
                // start 12.5, end 16.5, and a tooltip length of 16.5 − 12.5 = 4.
                OnNext(new MeshForPeriod(period, solid, AnimationTypeEnum.Development, CreateAnimationTag(period, chunk.Heading, chunk.StartDistanceAlongHeading, chunk.Length + chunk.StartDistanceAlongHeading), CurrentSchedule.DevelopmentSetup.WallSolidsDTMDefinition.Colour1));
            }
            
        }

        /// <summary>
        /// All three distances are formatted by NumberFormatHelper.ToString with 3 as its second
        /// argument. The length line is recomputed as end minus start.
        /// </summary>
        private AnimationTag CreateAnimationTag(int period, Heading heading, double startLength, double endLength)
        {
            return new AnimationTag(
                Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Period, period),
                Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Heading, heading.Name),
                Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Heading_Start, NumberFormatHelper.ToString(startLength, 3)),
                Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Heading_End, NumberFormatHelper.ToString(endLength, 3)),
                Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Heading_Length, NumberFormatHelper.ToString(endLength - startLength, 3)));
        }
    }
}
