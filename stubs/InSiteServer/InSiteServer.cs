// Stand-in for an InSite server (a host program that can't be had here). It listens on a local
// address and answers the three calls the InSite publishing code makes: the discovery service's
// GetInstances (SOAP), each instance's DataMappingRuleSets (OData V3, Atom) and the upload of a
// budget forecast zip to minesched.aspx, which it stores in a folder.
// Try: mono InSiteServer.exe http://127.0.0.1:8099/insite/ uploads Mine1 Mine2 1:Budget:MineSched 2:Survey:Other
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace InSiteServer
{
    /// <summary>
    /// A mapping rule set as the server lists it.
    /// </summary>
    public class RuleSet
    {
        public RuleSet(int id, string name, string type)
        {
            ID = id;
            Name = name;
            Type = type;
        }

        public int ID { get; private set; }

        public string Name { get; private set; }

        public string Type { get; private set; }
    }

    /// <summary>
    /// One upload as received.
    /// </summary>
    public class Upload
    {
        public string Instance { get; set; }

        public string Mapping { get; set; }

        public string FilePath { get; set; }
    }

    public class InSiteStandIn : IDisposable
    {
        private const string ManagementNamespace = "http://services.gemcomsoftware.com/2010/04/insite/Management";
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private static readonly XNamespace DataServices = "http://schemas.microsoft.com/ado/2007/08/dataservices";
        private static readonly XNamespace Metadata = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";

        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        private readonly string prefix;
        private readonly string uploadFolder;
        private readonly List<Upload> uploads = new List<Upload>();

        /// <param name="prefix">The server's base address, ending in '/', e.g. http://127.0.0.1:8099/insite/</param>
        /// <param name="uploadFolder">Where uploaded files are stored</param>
        public InSiteStandIn(string prefix, string uploadFolder, IEnumerable<string> instances, IEnumerable<RuleSet> ruleSets)
        {
            this.prefix = prefix;
            this.uploadFolder = uploadFolder;
            Instances = instances.ToList();
            RuleSets = ruleSets.ToList();
            Directory.CreateDirectory(uploadFolder);
            listener.Prefixes.Add(prefix);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public IList<string> Instances { get; private set; }

        public IList<RuleSet> RuleSets { get; private set; }

        public IList<Upload> Uploads
        {
            get { lock (uploads) { return uploads.ToList(); } }
        }

        /// <summary>
        /// The OData address of an instance.
        /// </summary>
        public string ODataUri(string instance)
        {
            return prefix + "odata/" + Uri.EscapeDataString(instance) + "/";
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Reply(context, 500, "text/plain", e.Message);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string basePath = new Uri(prefix).AbsolutePath;
            string local = path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) ? path.Substring(basePath.Length) : path;

            if (local.Equals("DiscoveryService.svc", StringComparison.OrdinalIgnoreCase))
            {
                Reply(context, 200, "text/xml; charset=utf-8", GetInstancesResponse().ToString(SaveOptions.DisableFormatting));
            }
            else if (local.StartsWith("odata/", StringComparison.OrdinalIgnoreCase))
            {
                string[] parts = local.Split('/');
                string instance = Uri.UnescapeDataString(parts[1]);
                string set = parts.Length > 2 ? parts[2] : string.Empty;
                if (!Instances.Contains(instance) || !set.StartsWith("DataMappingRuleSets", StringComparison.Ordinal))
                {
                    Reply(context, 404, "text/plain", "not found");
                }
                else
                {
                    context.Response.AddHeader("DataServiceVersion", "1.0;");
                    Reply(context, 200, "application/atom+xml;charset=utf-8", RuleSetFeed(ODataUri(instance)).ToString(SaveOptions.DisableFormatting));
                }
            }
            else if (local.Equals("minesched.aspx", StringComparison.OrdinalIgnoreCase) && context.Request.HttpMethod == "POST")
            {
                string instance = context.Request.Headers["instance"];
                string mapping = context.Request.Headers["mapping"];
                if (!Instances.Contains(instance) || !RuleSets.Any(r => r.ID.ToString() == mapping))
                {
                    Reply(context, 400, "text/plain", "unknown instance or mapping");
                    return;
                }

                string file = Path.Combine(uploadFolder, string.Format("{0}_{1}_{2}.zip", instance, mapping, DateTime.Now.Ticks));
                using (FileStream output = File.Create(file))
                {
                    context.Request.InputStream.CopyTo(output);
                }

                lock (uploads)
                {
                    uploads.Add(new Upload { Instance = instance, Mapping = mapping, FilePath = file });
                }

                Reply(context, 200, "text/plain", "Received " + Path.GetFileName(file));
            }
            else
            {
                Reply(context, 404, "text/plain", "not found");
            }
        }

        private XDocument GetInstancesResponse()
        {
            XNamespace m = ManagementNamespace;
            return new XDocument(
                new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                    new XElement(Soap + "Body",
                        new XElement(m + "GetInstancesResponse",
                            new XElement(m + "GetInstancesResult",
                                Instances.Select(i => new XElement(m + "CInstance",
                                    new XElement(m + "Name", i),
                                    new XElement(m + "ODataServiceUri", ODataUri(i)))))))));
        }

        private XDocument RuleSetFeed(string serviceRoot)
        {
            return new XDocument(
                new XElement(Atom + "feed",
                    new XAttribute(XNamespace.Xml + "base", serviceRoot),
                    new XAttribute(XNamespace.Xmlns + "d", DataServices),
                    new XAttribute(XNamespace.Xmlns + "m", Metadata),
                    new XElement(Atom + "id", serviceRoot + "DataMappingRuleSets"),
                    new XElement(Atom + "title", new XAttribute("type", "text"), "DataMappingRuleSets"),
                    new XElement(Atom + "updated", DateTime.UtcNow.ToString("s") + "Z"),
                    RuleSets.Select(r => new XElement(Atom + "entry",
                        new XElement(Atom + "id", serviceRoot + "DataMappingRuleSets(" + r.ID + ")"),
                        new XElement(Atom + "title", new XAttribute("type", "text")),
                        new XElement(Atom + "updated", DateTime.UtcNow.ToString("s") + "Z"),
                        new XElement(Atom + "author", new XElement(Atom + "name")),
                        new XElement(Atom + "category", new XAttribute("term", "InSite.DataMappingRuleSet"), new XAttribute("scheme", "http://schemas.microsoft.com/ado/2007/08/dataservices/scheme")),
                        new XElement(Atom + "content", new XAttribute("type", "application/xml"),
                            new XElement(Metadata + "properties",
                                new XElement(DataServices + "DataMappingRuleSetID", new XAttribute(Metadata + "type", "Edm.Int32"), r.ID),
                                new XElement(DataServices + "Name", r.Name),
                                new XElement(DataServices + "Type", r.Type)))))));
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Arguments: base address, upload folder, then instance names and rule sets written id:name:type.
        /// </summary>
        public static void Main(string[] args)
        {
            var instances = args.Skip(2).Where(a => !a.Contains(':'));
            var ruleSets = args.Skip(2).Where(a => a.Contains(':')).Select(a => a.Split(':')).Select(p => new RuleSet(int.Parse(p[0]), p[1], p[2]));
            using (var server = new InSiteStandIn(args[0], args[1], instances, ruleSets))
            {
                Console.WriteLine("InSite stand-in listening on {0}; press Enter to stop.", args[0]);
                Console.ReadLine();
            }
        }
    }
}
