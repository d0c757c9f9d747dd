/*
 * Moves runtime resources between containers, XML documents, files and a resource manager. Save
 * writes one group element per container name, and inside it one element per entry, named by the
 * resource's FriendlyName and carrying a target attribute. GetResourcesFromXML reverses this by
 * mapping element names back to types marked with RuntimeResourceAttribute. Assembly collection
 * turns embedded resources into ResourceEntry values that SetResources stores per culture, then
 * fills gaps in the invariant culture from the other cultures.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Reflection;
using System.Globalization;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Dratato;

namespace MineSched.Util.RuntimeResources
{
    public static class RuntimeResourceExtensions
    {
        public static void Save(this RuntimeResourcesContainer container, XElement parent)
        {
            // Containers are sorted by name and entries by target, so the same content always
            // produces the same element order.
            foreach (var name in container.ContainerNames.OrderBy(n => n))
            {
                XElement group = new XElement("group", new XAttribute("name", name));
                foreach (var res in container.Get(name).OrderBy(r => r.Target))
                {
                    // XElement requires the FriendlyName to be a valid XML name and throws
                    // otherwise; WriteToXML then adds the resource's own data to the element.
                    var elem = new XElement(res.Resource.FriendlyName, new XAttribute("target", res.Target));
                    res.Resource.WriteToXML(elem);
                    group.Add(elem);
                }
                parent.Add(group);
            }
        }

        public static void Save(this RuntimeResourcesContainer container, string pathname)
        {
            // Passing false for append overwrites any existing file; Encoding.UTF8 writes a byte
            // order mark.
            using (StreamWriter sw = new StreamWriter(pathname, false, System.Text.Encoding.UTF8))
            {
                container.Save(sw);
            }
        }

        public static XDocument ToXML(this RuntimeResourcesContainer container)
        {
            // The root element is named resources, but Load reads group elements from whatever
            // root it is given and never checks the root's name.
            XDocument doc = new XDocument(new XElement("resources"));
            container.Save(doc.Root);
            return doc;
        }

        public static void Save(this RuntimeResourcesContainer container, TextWriter writer)
        {
            // Any failure while building or writing the XML is passed on to the caller, so a
            // failed save is reported even if a partly written file remains.
            try
            {
                XDocument doc = container.ToXML();
                doc.Save(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void Load(this RuntimeResourcesContainer container, string pathname)
        {
            // A missing file is ignored and leaves the container unchanged; a file that exists but
            // fails to parse still throws from XDocument.Load.
            if (File.Exists(pathname))
            {
                using (StreamReader sr = new StreamReader(pathname, System.Text.Encoding.UTF8))
                {
                    container.Load(sr);
                }
            }
        }

        public static void Load(this RuntimeResourcesContainer container, TextReader reader)
        {
            XDocument doc = XDocument.Load(reader);
            container.Load(doc.Root);
        }

        public static void Load(this RuntimeResourcesContainer container, XElement elem)
        {
            foreach(var entry in elem.GetResourcesFromXML())
            {
                // The container is not cleared first, so loading adds to whatever it already
                // holds.
                container.Set(entry.Container, entry.Target, entry.Resource);
            }
        }

        public static IDictionary<CultureInfo, XDocument> GetUserTranslationDifferences(this RuntimeResourceManager manager)
        {
            Dictionary<CultureInfo, XDocument> result = new Dictionary<CultureInfo, XDocument>(CultureInfoComparer.Default);

            // Walks every culture .NET knows, not just the manager's known cultures; only cultures
            // with at least one user resource get a result entry.
            foreach (var culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                var userRes = manager.GetUserResourcesForCulture(culture);
                if (userRes.Count > 0)
                {
                    var masterRes = manager.GetMasterResources(culture);
                    var userResXml = userRes.ToXML();
                    // SubtractIdentical works on the user document, using the master XML as the
                    // reference, and that user document is what the result keeps.
                    RuntimeResourcesContainer.SubtractIdentical(userResXml, masterRes.ToXML());
                    result[culture] = userResXml;
                }
            }

            return result;
        }

        public static void SetResources(this RuntimeResourceManager manager, IEnumerable<KeyValuePair<CultureInfo, ResourceEntry>> resources)
        {
            // Groups by culture so that each culture's entries go through one SetResources call;
            // GroupBy keeps the first-seen order of cultures and of entries, so
            // (de,a),(fr,b),(de,c) becomes de:[a,c] followed by fr:[b].
            var entriesTranslated = resources.GroupBy(r => r.Key, (r) => r.Value);
            foreach (var cultureResources in entriesTranslated)
            {
                manager.SetResources(cultureResources, cultureResources.Key);
            }
        }

        public static void SetResources(this RuntimeResourceManager manager, IEnumerable<ResourceEntry> resources, CultureInfo culture)
        {
            foreach (var entry in resources)
            {
                manager.SetResource(entry.Container, entry.Target, culture, entry.Resource);
            }
        }

        public static void CollectDefaultDratatoResources(this RuntimeResourceManager manager, string translationMasterUni, Func<string, RuntimeResource> dratatoMessageFactory)
        {
            // A null or empty master name skips Dratato collection entirely.
            if (!String.IsNullOrEmpty(translationMasterUni))
            {
                manager.SetResources(DratatoTranslations.GetResourcesInTranslationMaster(translationMasterUni, dratatoMessageFactory));
            }
        }

        public static void CollectDefaultAssemblyResources(this RuntimeResourceManager manager, IEnumerable<Assembly> assemblies, Func<string, RuntimeResource> labelFactory, Func<string, RuntimeResource> nullTextFactory, Func<string, RuntimeResource> dialogFactory)
        {
            foreach (var assembly in assemblies)
            {
                // The main assembly's own resources are stored under the invariant culture.
                manager.SetResources(assembly.GetResourcesFromAssembly(labelFactory, nullTextFactory, dialogFactory), CultureInfo.InvariantCulture);

                foreach (var culture in DratatoTranslations.DratatoCultures)
                {
                    try
                    {
                        // GetSatelliteAssembly throws FileNotFoundException when no satellite
                        // exists for the culture; the catch below skips that culture for this
                        // assembly only.
                        Assembly attrAssembly = assembly.GetSatelliteAssembly(culture);
                        var entries = attrAssembly.GetResourcesFromAssembly(labelFactory, nullTextFactory, dialogFactory);
                        manager.SetResources(entries, culture);
                    }
                    catch (FileNotFoundException)
                    { }
                }
            }

            // ensure entries missing from the invariant culture are copied from the other cultures
            {
                var invariantResources = manager.GetResourcesForCulture(CultureInfo.InvariantCulture);
                foreach (var culture in manager.KnownCultures)
                {
                    if (culture!=CultureInfo.InvariantCulture)
                    {
                        foreach (var entry in manager.GetResourcesForCulture(culture).Get())
                        {
                            // Only missing keys are filled, so the first non-invariant culture in
                            // KnownCultures order that has a key supplies it and later cultures do
                            // not replace it; Clone keeps the invariant entry a separate object
                            // from the culture's own.
                            if (invariantResources.Get(entry.Container, entry.Target) == null)
                                invariantResources.Set(entry.Container, entry.Target, entry.Resource.Clone());
                        }
                    }
                }

            }
        }

        public static IEnumerable<ResourceEntry> GetResourcesFromXML(this XElement root)
        {
            // Rebuilt on every call; if two types share a name, the last one enumerated replaces
            // the earlier.
            Dictionary<String, Type> resourceTypesByFriendlyName = new Dictionary<string, Type>();
            foreach (Type type in RuntimeResource.RuntimeResourceTypes)
            {
                RuntimeResourceAttribute attr = type.GetCustomAttribute<RuntimeResourceAttribute>();
                resourceTypesByFriendlyName[attr.Name] = type;
            }

            // read container name & values...
            foreach (XElement group in root.Elements("group"))
            {
                // Each group must have a name attribute and each entry a target attribute; if
                // either is absent, Value is read from null and throws.
                string container = group.Attribute("name").Value;

                foreach (var entry in group.Elements())
                {
                    string resName = entry.Name.LocalName;
                    string entryName = entry.Attribute("target").Value;
                    if (resourceTypesByFriendlyName.ContainsKey(resName))
                    {
                        var type = resourceTypesByFriendlyName[resName];
                        // Every resource type needs a public parameterless constructor for
                        // Activator.CreateInstance; ReadFromXML then fills the new instance from
                        // the element.
                        var res = (RuntimeResource) Activator.CreateInstance(type);
                        res.ReadFromXML(entry);
                        // Results are yielded lazily, so parsing and the unknown-name exception
                        // happen only as the caller enumerates; Load stores each entry as it
                        // arrives, so entries before a bad element are already stored when it
                        // throws.
                        yield return new ResourceEntry(container, entryName, res);
                    }
                    else
                    {
                        throw new InvalidOperationException(String.Format("Could not find friendly name {0} in classes", resName));
                    }
                }
            }
        }

        private static IEnumerable<ResourceEntry> GetResourcesFromAssembly(this Assembly assembly, Func<string, RuntimeResource> labelFactory, Func<string, RuntimeResource> nullTextFactory, Func<string, RuntimeResource> dialogFactory)
        {
            var resources = assembly.GetResources();
            foreach (var resource in resources)
            {
                // Keys of the form container/name are split at the slash and only the first two
                // parts are used, so for a/b/c the name is b.
                if (resource.Key.Contains("/"))
                {
                    var parts = resource.Key.Split('/');
                    var containerName = parts[0];
                    var resourceName = parts[1];

                    if (containerName.EndsWith(".resources"))
                    {
                        // For example, MyForm.resources becomes MyForm.
                        containerName = containerName.Substring(0, containerName.Length - ".resources".Length);
                    }

                    if (EnumLocalizer.IsEnumResource(resourceName))
                    {
                        string typeName, propertyName, subFieldName;
                        EnumLocalizer.GetEnumResourceParts(resourceName, out typeName, out propertyName, out subFieldName);
                        string friendlyName;
                        if (!string.IsNullOrEmpty(subFieldName))
                        {
                            // For example, type Color, property Red and subfield Dark give the
                            // target "Color.Red Dark", placed in the ENUM container whatever table
                            // it came from.
                            friendlyName = String.Format("{0}.{1} {2}", typeName, propertyName, subFieldName);
                        }
                        else
                        {
                            friendlyName = String.Format("{0}.{1}", typeName, propertyName);
                        }
                        yield return new ResourceEntry(RuntimeResourcesContainer.ENUM, friendlyName, labelFactory((string)resource.Value));
                    }
                    else if (containerName.StartsWith("MineSched.UI.Properties.DialogResources"))
                    {
                        string container = "dialogs";
                        string xml = (string)resource.Value;
                        if (xml != null)
                        {
                            yield return new ResourceEntry(container, resourceName, dialogFactory(xml));
                        }
                    }
                    else if (!resourceName.Contains('.'))
                    {
                        if (resource.Value is String)
                        {
                            // Only the names in excludeList are skipped; values that are not
                            // strings were already passed over above.
                            if (excludeList.ContainsKey(resourceName))
                            {
                                continue;
                            }
                            // A name without a dot is treated as global: the target is GLOBAL,
                            // then NAMESPACE, then the name, stored in the empty container.
                            string friendlyName = String.Format("{0}{1}{2}", RuntimeResourcesContainer.GLOBAL, RuntimeResourcesContainer.NAMESPACE, resourceName);
                            yield return new ResourceEntry(string.Empty, friendlyName, labelFactory((string)resource.Value));
                        }
                    }
                    else if (resourceName.EndsWith(".Text") || resourceName.EndsWith(".Caption"))
                    {
                        string prefix;
                        // Only the part before .Text or .Caption is kept as the target, so
                        // okButton.Text gives okButton; dotted names with no recognised ending are
                        // not collected.
                        if (resourceName.EndsWith(".Text"))
                        {
                            prefix = resourceName.Substring(0, resourceName.Length - ".Text".Length);
                        }
                        else
                        {
                            prefix = resourceName.Substring(0, resourceName.Length - ".Caption".Length);
                        }
                        yield return new ResourceEntry(containerName, prefix, labelFactory((string)resource.Value));
                    }
                    else if (resourceName.EndsWith(".NullText"))
                    {
                        string prefix;
                        // The longer .Properties.NullText suffix is tested first, so
                        // editor.Properties.NullText and editor.NullText both map to the target
                        // editor.
                        if (resourceName.EndsWith(".Properties.NullText"))
                        {
                            prefix = resourceName.Substring(0, resourceName.Length - ".Properties.NullText".Length);
                        }
                        else
                        {
                            prefix = resourceName.Substring(0, resourceName.Length - ".NullText".Length);
                        }
                        yield return new ResourceEntry(containerName, prefix, nullTextFactory((string)resource.Value));
                    }
                }
                else if (resource.Key.StartsWith("MineSched.UI.Resources.Dialogs."))
                {
                    string container = "dialogs";
                    // Replace removes every occurrence of the prefix and of .xml, not only those
                    // at the start and end of the key.
                    string resourceName = resource.Key.Replace("MineSched.UI.Resources.Dialogs.", string.Empty).Replace(".xml", string.Empty);
                    byte[] bytes = (byte[])resource.Value;
                    string xml = null;
                    // Only data that starts with the UTF-8 byte order mark is decoded, with the
                    // mark stripped; anything else leaves xml null and the resource is skipped.
                    if (bytes.Take(Encoding.UTF8.GetPreamble().Length).SequenceEqual(Encoding.UTF8.GetPreamble()))
                    {
                        xml = Encoding.UTF8.GetString(bytes, Encoding.UTF8.GetPreamble().Length, bytes.Length - Encoding.UTF8.GetPreamble().Length);
                    }
                    if (xml != null)
                    {
                        yield return new ResourceEntry(container, resourceName, dialogFactory(xml));
                    }
                }
            }
        }

        /// <summary>
        /// Global string names listed here are left out of collection; only the keys are consulted,
        /// never the bool values.
        /// </summary>
        private static Dictionary<string, bool> excludeList = new Dictionary<string, bool>()
            {   
                { "get_grid_model_attribute_values", true },
                { "get_grid_model_info", true }, 
                { "MineSchedDialogDTD", true },
                { "MineSchedScenarioOptions", true },
                { "XXXX", true }                
            };
    }
}
