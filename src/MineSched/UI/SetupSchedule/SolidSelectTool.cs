/*
 * Selection tool for the development canvas that lets only location definitions be picked. After
 * base initialisation it sets its feedback prompt to the localized select text.
 */
using System.Linq.Expressions;
using MineSched.Graphics3D;
using MineSched.Util.Localization;
using MineSched.UI.Development;
using MineSched.UI.Development.Tools;
using MineSched.UI.Properties;
using MineSched.Model;

namespace MineSched.UI.SetupSchedule
{
    public class SolidSelectTool : SelectTool
    {
        public SolidSelectTool(DevelopmentCanvas canvas)
            : base(canvas)
        { 
        }

        public override void Initialise(IGraphics3D view)
        {
            base.Initialise(view);
            ToolFeedback = Localizer.Format(() => Resources.Select_Tool_Feedback);
        }

        protected override bool CanSelect(object data)
        {
            return (data is LocationDefinition);
        }
    }
}
