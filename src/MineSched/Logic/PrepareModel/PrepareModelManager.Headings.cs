using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MineSched.Model;
using MineSched.Model.Development;

namespace MineSched.Logic.PrepareModel
{
  public partial class PrepareModelManager
  {
    /// <summary>
    /// Sections of the development status that every heading's prepared model depends on.
    /// </summary>
    private static readonly string[] DesignWideStatusSections = { "Design", "MaterialClasses", "MaterialQualities", "PartialParameters" };

    /// <summary>
    /// Finds the headings whose prepared model no longer matches the last prepare model status, and
    /// hands back the current status, to be stored once they are prepared. Models, profiles and
    /// parameter rows invalidate the headings that use them, wherever those are in the design.
    /// </summary>
    internal static IEnumerable<Heading> FindInvalidatedHeadings(ScheduleDefinition schedule, string resultsPath, IEnumerable<Heading> headings,
                                                                 XElement lastPMStatus, out XElement developmentStatusXML)
    {
      developmentStatusXML = schedule.GetPrepareModelStatusDevelopment();
      var invalid = new HashSet<Heading>();

      var lastSetup = lastPMStatus != null ? lastPMStatus.Element("DevelopmentSetup") : null;
      var currentSetup = developmentStatusXML.Element("DevelopmentSetup");
      // Without an earlier status every heading is new; without a design there is nothing to compare.
      if (lastSetup == null || currentSetup.Element("Design") == null)
      {
        InvalidateHeadings(invalid, schedule.DevelopmentSetup.Design != null ? schedule.DevelopmentSetup.Design.Headings : headings);
      }
      else if (!XNode.DeepEquals(lastSetup, currentSetup))
      {
        if (DesignWideStatusSections.Any(s => !XNode.DeepEquals(lastSetup.Element(s), currentSetup.Element(s))))
        {
          InvalidateHeadings(invalid, schedule.DevelopmentSetup.Design.Headings);
        }
        else
        {
          InvalidateHeadings(invalid, FindInvalidatedHeadingsByModel(schedule, lastPMStatus, developmentStatusXML));
          InvalidateHeadings(invalid, FindInvalidatedHeadingsByProfile(schedule, lastPMStatus, developmentStatusXML));
          InvalidateHeadings(invalid, FindInvalidatedHeadingsByParameters(schedule, lastPMStatus, developmentStatusXML));
        }
      }

      // A heading marked out of date, or whose model file is gone, is prepared again.
      InvalidateHeadings(invalid, headings.Where(h => !h.IsPrepareModelCurrent || !File.Exists(GetModelFilename(resultsPath, h))));
      return invalid;
    }
  }
}
