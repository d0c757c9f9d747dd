/*
 * Lists the InSite instances a server reports, finds the data mappings an instance offers, and
 * uploads a zipped data file for import. A caller normally gets instances from GetInstances,
 * passes one to GetInstanceMappings, and then gives the chosen instance and mapping to Upload.
 * GetInstances talks to the discovery web service. GetInstanceMappings reads rule sets from the
 * instance's OData service. Upload posts raw bytes over HTTP. Failures in the two lookups are
 * wrapped in InSiteException with a localized message, while Upload lets its own errors propagate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using MineSched.InSite.InSiteEntityRef;
using MineSched.InSite.DiscoveryServiceRef;

namespace MineSched.InSite
{
    /// <summary>
    /// Adapts an InSite rule set to IDatabaseMapping and keeps the original so the rule set can be
    /// reached again through BaseRuleSet.
    /// </summary>
    class Mapping : IDatabaseMapping
    {
        DataMappingRuleSet ruleSet;

        public Mapping(DataMappingRuleSet set)
        {
            this.ruleSet = set;
        }

        /// <summary>
        /// Upload sends this value in the "mapping" header to pick the translation scheme.
        /// </summary>
        public int ID { get { return this.ruleSet.DataMappingRuleSetID; } }

        public string Name { get { return this.ruleSet.Name; } }

        internal DataMappingRuleSet BaseRuleSet { get { return this.ruleSet; } }
    }

    /// <summary>
    /// BudgetForecast is the class used to communicate with InSite.
    /// </summary>
    public class BudgetForecast
    {
        /// <summary>
        /// Only rule sets whose Type equals this text, compared case-sensitively, are offered as
        /// mappings.
        /// </summary>
        private const string MineSchedType = "MineSched";


        /// <summary>
        /// Returns the list of all instances provided by InSite
        /// </summary>
        /// <see cref="DiscoveryServiceRef.DiscoveryServiceClient.GetInstances"/>
        /// <param name="serverURI">Server to query</param>
        public IDatabaseInstance[] GetInstances(string serverURI)
        {
            IDatabaseInstance[] instances = new IDatabaseInstance[] { };
            try
            {
                // The first argument names an endpoint configuration, and serverURI overrides its
                // address. Disposing the client closes the channel.
                using (DiscoveryServiceClient client = new DiscoveryServiceClient("Fixed_IDiscoveryService", serverURI))
                {
                    instances = client.GetInstances().Select(i => new Instance(i)).ToArray();
                }
            }
            catch (System.TimeoutException e)
            {
                // Timeouts get their own message. This catch must stay before the general one, or
                // that one would handle them first.
                throw new InSiteException(MineSched.Util.Localization.Localizer.Format(() => MineSched.InSite.Properties.Resources.InSiteIntegration_InstanceListTimeoutError), e);
            }
            catch (Exception e)
            {
                // The localized message includes the underlying error text so the cause stays
                // visible.
                throw new InSiteException(MineSched.Util.Localization.Localizer.Format(() => MineSched.InSite.Properties.Resources.InSiteIntegration_GetInstancesError_Format, e.Message), e);
            }

            return instances;
        }


        /// <summary>
        /// Gets the available data mappings for the given instance
        /// </summary>
        public IDatabaseMapping[] GetInstanceMappings(IDatabaseInstance instance)
        {
            Mapping[] mappings = new Mapping[] { };
            // A null instance is not an error and yields an empty array.
            if (instance != null)
            {
                string odata = instance.ODataServiceUri;
                if (!string.IsNullOrEmpty(odata))
                {
                    InSiteDataEntities context = new InSiteDataEntities(new Uri(odata));
                    if (context != null)
                    {
                        try
                        {
                            // Copying into a list runs the OData query. The network request
                            // therefore happens inside this try, and its failures are wrapped.
                            List<DataMappingRuleSet> rulesets = new List<DataMappingRuleSet>(context.DataMappingRuleSets);
                            // Matching is ordinal, so a rule set typed "minesched" is excluded.
                            mappings = rulesets.Where(d => d.Type.Equals(MineSchedType, StringComparison.Ordinal)).Select(d => new Mapping(d)).ToArray();
                        }
                        catch (Exception e)
                        {
                            throw new InSiteException(MineSched.Util.Localization.Localizer.Format(() => MineSched.InSite.Properties.Resources.InSiteIntegration_GetMappingsError), e);
                        }
                    }
                }
                else
                {
                    // An instance without an OData URI cannot list mappings, so this throws with
                    // no inner exception.
                    throw new InSiteException(MineSched.Util.Localization.Localizer.Format(() => MineSched.InSite.Properties.Resources.InSiteIntegration_NoODataServiceError), null);
                }
            }

            return mappings;
        }

        /// <summary>
        /// Posts a specified file to InSite to be imported.
        /// </summary>
        /// <param name="url">URL of the endpoint</param>
        /// <param name="instance">The instance to which the data will be uploaded</param>
        /// <param name="mapping">The translation scheme to use</param>
        /// <param name="zipFilePath">Path to the zip-ed data file</param>
        public string Upload(string url, IDatabaseInstance instance, IDatabaseMapping mapping, string zipFilePath)
        {
            string response = string.Empty;


            // Lowercasing makes the check case-insensitive, so "data.ZIP" is accepted while
            // "data.zip.bak" is rejected.
            if (Path.GetExtension(zipFilePath).ToLower() != ".zip")
            {
                throw new InvalidOperationException(Util.Localization.Localizer.Format(() => InSite.Properties.Resources.InSiteIntegration_BudgetForcastUpload_WrongDataTypeError));
            }
            else
            {
                if (!File.Exists(zipFilePath))
                {
                    throw new FileNotFoundException(Util.Localization.Localizer.Format(() => InSite.Properties.Resources.InSiteIntegration_BudgetForcastUpload_ZipFileNotFoundError), zipFilePath);
                }
                else
                {

                    HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                    request.Method = "POST";
                    request.ContentType = "application/octet-stream";
                    // The target instance and mapping travel as custom headers, and the body
                    // carries only the file bytes.
                    request.Headers.Add("instance", instance.Name);
                    request.Headers.Add("mapping", mapping.ID.ToString());

                    // The whole archive is loaded into memory before the request stream is opened.
                    byte[] messageData = File.ReadAllBytes(zipFilePath);

                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(messageData, 0, messageData.Length);
                    }

                    // GetResponse is called only after the request stream is closed, which
                    // completes the body.
                    using (HttpWebResponse wresponse = (HttpWebResponse)request.GetResponse())
                    {
                        using (Stream stream = wresponse.GetResponseStream())
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                // The server's reply is returned with surrounding whitespace
                                // removed. Its content is not checked here.
                                response = reader.ReadToEnd().Trim();
                            }
                        }
                    }
                }
            }

            return response;
        }
    }
}
