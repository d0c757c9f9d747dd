using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MineSched.Logic;
using MineSched.Model;
using MineSched.Util.IO;

namespace MineSched.UI.HelpViewing
{
    /// <summary>
    /// Provides support to determine the links used by the help system
    /// </summary>
    internal class HelpLinks
    {
        private readonly IFileTools fileTools;
        private List<HelpLink> contextMenuLinks;

        /// <summary>
        /// Creates a new instance of <see cref="HelpLinks"/>
        /// </summary>
        /// <param name="fileTools"></param>
        public HelpLinks(IFileTools fileTools)
        {
            this.fileTools = fileTools;
        }

        /// <summary>
        /// The first <see cref="HelpLink"/> found for the specified Scenario Configuration, Scenario Section, Container and Resource.
        /// </summary>
        /// <param name="configuration">The scenario configuration to match</param>
        /// <param name="workflowSection">The scenario section to match</param>
        /// <param name="container">The container to match</param>
        /// <param name="resource">The resource to match</param>
        /// <param name="linkMatchingMode">Determines how the links will be matched</param>
        /// <returns>The first link found that matches the criteria</returns>
        public HelpLink Find(ScenarioConfigurations? configuration, WorkflowSections workflowSection, string container = null, string resource = null, HelpLinkMatchingMode linkMatchingMode = HelpLinkMatchingMode.LooseContainerOrWorkflowMatch)
        {
            // Match any as indicated with a wild-card.
            // It is done this way because there are three tiers:
            // TIER ONE:   Base on Configuration     (Any, SurfaceCoal, UndergroundCoal, CombinedSurfaceCoal)
            // TIER TWO:   Base on Workflow Section, (Any, Data, Geology, Thickness, Quality, Parameters, Tonnage, Technical, Financial)
            // TIER THREE: Base on Container/Resource

            var tierOne = GetContextMenuLinks().Where(link =>
                workflowSection == WorkflowSections.None ||
                string.Equals(workflowSection.ToString(), link.WorkflowSection ?? string.Empty, StringComparison.OrdinalIgnoreCase)).Where(link => !configuration.HasValue || configuration == link.Configuration).ToArray();

            // Narrows the tier-one links to those whose container equals the requested one,
            // case-insensitively, with null treated as empty so a null container only matches rows
            // with a blank container column.
            var tierThree = tierOne.Where(link => string.Equals(link.Container ?? string.Empty, container ?? string.Empty, StringComparison.OrdinalIgnoreCase)).ToArray();
            // Narrows further by resource in the same way; a link whose Resource is null only
            // matches when no resource was requested.
            var tierFive = tierThree.Where(link => string.Equals(link.Resource ?? string.Empty, resource ?? string.Empty, StringComparison.OrdinalIgnoreCase)).ToArray();

            // Strict resource match... no deviation
            if (linkMatchingMode == HelpLinkMatchingMode.StrictResourceMatch)
            {
                // Strict mode returns null rather than falling back to a container-only or
                // section-only link.
                return tierFive.FirstOrDefault();
            }

            // Falls back from the most specific match to the least, so a link with a matching
            // container is preferred over one that only matches section and configuration.
            return tierFive.FirstOrDefault() ?? tierThree.FirstOrDefault() ?? tierOne.FirstOrDefault();
        }

        /// <summary>
        /// Loads the context menu links from disk.
        /// </summary>
        /// <param name="links">The list of links to append the data to. This will not be cleared before links are added.</param>
        private void LoadContextMenuLinks(ICollection<HelpLink> links)
        {
            try
            {
                // The CSV is expected beside the executable; if it is absent the link list simply
                // stays empty and every Find returns null.
                string linkCsvFile = fileTools.Combine(fileTools.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "ContextSensitiveHelp.csv");
                if (fileTools.IsFileExist(linkCsvFile))
                {
                    string[][] linkData = Util.IO.CSVTools.LoadCSVAsArray(linkCsvFile, Encoding.UTF8);
                    foreach (string[] rowData in linkData)
                    {
                        // Rows need all seven columns and a non-empty id; an id starting with '#'
                        // marks a comment row and is skipped.
                        if (rowData.Length >= 7 && string.IsNullOrEmpty(rowData[0]) == false && rowData[0].StartsWith("#") == false)
                        {
                            var id = rowData[0];
                            var workflowSection = rowData[1];
                            var container = rowData[2];
                            var boolSurface = rowData[3];
                            var boolUg = rowData[4];
                            var boolCombined = rowData[5];
                            var description = rowData[6];

                            // One CSV row yields a separate link for each configuration flagged
                            // "y", and none if no flag is set.
                            foreach (ScenarioConfigurations configuration in GetConfigs(boolSurface, boolUg, boolCombined))
                            {                                
                                links.Add(new HelpLink(id, workflowSection, container, configuration, description));
                            }
                        }
                    }
                }
            }
            catch (IOException)
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// Any value starting with "y" in any case ("y", "Yes", "YES") enables that configuration;
        /// anything else, including null, disables it.
        /// </summary>
        private static IEnumerable<ScenarioConfigurations> GetConfigs(string boolSurface, string boolUg, string boolCombined)
        {
            if (boolSurface != null && boolSurface.ToLower().StartsWith("y")) { yield return ScenarioConfigurations.Surface; }
            if (boolUg != null && boolUg.ToLower().StartsWith("y")) { yield return ScenarioConfigurations.Underground; }
            if (boolCombined != null && boolCombined.ToLower().StartsWith("y")) { yield return ScenarioConfigurations.SurfaceAndUnderground; }
        }

        /// <summary>
        /// Gets all of the links needed for the context menu.
        /// </summary>
        /// <returns>A collection if links needed or the context menu.</returns>
        private IEnumerable<HelpLink> GetContextMenuLinks()
        {
            // Links are loaded once on first use and cached for the life of this instance, so
            // edits to the CSV after that are not picked up.
            if (contextMenuLinks == null)
            {
                contextMenuLinks = new List<HelpLink>();
                LoadContextMenuLinks(contextMenuLinks);
            }

            return contextMenuLinks;
        }   
    }
}
