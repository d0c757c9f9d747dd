/*
 * Lets the user drag a link from one activity node to another on the activities canvas and records
 * it as a precedence in the current scenario's schedule definition. The setup section passed to
 * the constructor supplies both the scenario and the canvas, so they always match that section's
 * current state. A link can start only from an activity that has no successors yet. Once the
 * precedence is added, the canvas is resynced from the model and the new precedence is selected.
 */
using System.Linq;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Logic;
using MineSched.Logic.ScheduleDefinitionHelpers;
using System.Diagnostics;
using System.Drawing;
using MineSched.Exceptions;
using Diagram;
using Diagram.Tools;
namespace MineSched.UI.SetupSchedule.Activities
{
    internal class ActivityPrecedeceTool : AddLinkTool
    {
        public ActivityPrecedeceTool(ActivitiesSetupSection p)
        {
            _LocationSetup = p;
        }
        public Scenario CurrentScenario => _LocationSetup.CurrentScenario;

        private readonly Image overlayIcon =
            Properties.Resources.addlocationprecedencetool_overlay;

        private ActivitiesSetupSection _LocationSetup;
        public ActivitiesCanvas2D Canvas => _LocationSetup.Canvas;


        protected override LinkStyle NewLinkStyle
        {
            get { return LinkStyle.Elbow; }
        }

        public override Image OverlayIcon => overlayIcon;

        public override object CustomCursor => null;

        public ActivitySetup ActivitySetup
            => CurrentScenario?.ScheduleDefinition.ActivitySetup;



        public override bool CanCreateLink(IDiagram diagram, IDiagramNode from)
        {
            var predecessor = from.UserObject as Activity;
            // Any node that does not hold an Activity, or an activity that already has a
            // successor, cannot start a link.
            return predecessor != null && ActivitySetup.Precedences.GetSuccessors(predecessor).Any() == false;
        }

        protected override void CreateLink(IDiagram diagram, IDiagramNode from, IDiagramNode to)
        {
            var predecessor = from.UserObject as Activity;
            var successor = to.UserObject as Activity;

            // If either end is not an Activity, nothing is added and the canvas is left untouched.
            if (predecessor != null && successor != null)
            {
                var precedence = new ActivityPrecedence(){Predecessor = predecessor, Successor = successor};
                CurrentScenario.ScheduleDefinition.ActivitySetup.Precedences.Add(precedence);
                // The diagram is resynced only after the model changes, so the new link is drawn
                // from the stored precedence and can then be selected.
                Canvas.SyncDiagram(false);
                Canvas.SelectedObjects = new object[] { precedence };
            }
        }


    }
}
