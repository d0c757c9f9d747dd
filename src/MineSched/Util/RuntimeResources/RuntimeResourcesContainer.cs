/*
 * Stores runtime resources at two levels: a (container, target) name pair maps to a set of
 * resources keyed by FriendlyName, which the lookups call the type. A target can carry its
 * container inside it, and AdjustNames splits that off before every keyed set or lookup.
 * RuntimeResourceManager merges these containers with SetFrom, which replaces whole per-key sets.
 * Two SubtractIdentical helpers prune an XML document of elements that already appear in another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MineSched.Util.IO;

namespace MineSched.Util.RuntimeResources
{
    public class RuntimeResourcesContainer
    {
        public readonly static string GLOBAL = "global";
        public readonly static string ENUM = "enum";
        public readonly static string MESSAGE = "message";
        /// <summary>
        /// Separator between container and target inside a single target string.
        /// </summary>
        public readonly static string NAMESPACE = ":@@:";

        /// <summary>
        /// Outer key is (container, target); inner key is the resource's FriendlyName, so there is
        /// at most one resource per name under each key.
        /// </summary>
        private Dictionary<Pair<string, string>, Dictionary<string, RuntimeResource>> resources = new Dictionary<Pair<string, string>, Dictionary<string, RuntimeResource>>();

        public int Count
        {
            get
            {
                // Sum of resources under all keys, not the number of keys.
                return resources.Values.Select(d => d.Count).Sum();
            }
            
        }

        public IEnumerable<string> ContainerNames
        {
            get { return resources.Keys.Select(k => k.First).Distinct(); }
        }

        /// <summary>
        /// When the target holds the separator and the split gives two parts, the first becomes the
        /// container and the second the target. For example, target "Ships:@@:Hull" gives container
        /// "Ships" and target "Hull". The split stops at the first separator, so later ones stay in
        /// the target. Otherwise both names are left as given.
        /// </summary>
        public static void AdjustNames(ref string containerName, ref string targetName)
        {
            if (!string.IsNullOrEmpty(targetName))
            {
                if (targetName.Contains(NAMESPACE))
                {
                    var splat = targetName.Split(new[] { NAMESPACE }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (splat.Length == 2)
                    {
                        containerName = splat[0];
                        targetName = splat[1];
                    }
                }
            }
        }

        /// <summary>
        /// A resource with the same FriendlyName under the same key replaces the earlier one.
        /// </summary>
        public void Set(string containerName, string targetName, RuntimeResource resource)
        {
            AdjustNames(ref containerName, ref targetName);

            Pair<string, string> key = Pairs.Make(containerName, targetName);

            Dictionary<string, RuntimeResource> entries;
            if (resources.ContainsKey(key))
            {
                entries = resources[key];
            }
            else
            {
                entries = new Dictionary<string, RuntimeResource>();
                resources[key] = entries;
            }
            entries[resource.FriendlyName] = resource;
        }

        /// <summary>
        /// Matches the container name exactly, without AdjustNames, and reports entries under the
        /// name passed in.
        /// </summary>
        public IEnumerable<ResourceEntry> Get(string containerName)
        {
            foreach (var item in resources)
            {
                if (item.Key.First == containerName)
                {
                    foreach (var resource in item.Value.Values)
                    {
                        yield return new ResourceEntry(containerName, item.Key.Second, resource);
                    }
                }
            }
        }

        public IEnumerable<ResourceEntry> Get()
        {
            foreach (var item in resources)
            {
                foreach (var resource in item.Value.Values)
                {
                    yield return new ResourceEntry(item.Key.First, item.Key.Second, resource);
                }
            }
        }

        public IEnumerable<RuntimeResource> Get(string containerName, string targetName)
        {
            AdjustNames(ref containerName, ref targetName);

            Pair<string, string> key = Pairs.Make(containerName, targetName);

            // Null or empty names give an empty array rather than null.
            if (!string.IsNullOrEmpty(containerName) && !string.IsNullOrEmpty(targetName) && resources.ContainsKey(key))
            {
                return resources[key].Values;
            }
            else
            {
                return new RuntimeResource[0];
            }
        }

        /// <summary>
        /// type is looked up among the FriendlyName keys; null is returned for an empty container,
        /// target or type, and for an unknown key or type.
        /// </summary>
        public RuntimeResource Get(string containerName, string targetName, string type)
        {
            AdjustNames(ref containerName, ref targetName);

            if (string.IsNullOrEmpty(containerName) || string.IsNullOrEmpty(targetName) || string.IsNullOrEmpty(type))
            {
                return null;
            }

            Pair<string, string> key = Pairs.Make(containerName, targetName);

            if (resources.ContainsKey(key))
            {
                Dictionary<string, RuntimeResource> entries = resources[key];

                if (!entries.ContainsKey(type))
                {
                    return null;
                }

                return entries[type];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Removes from a each top-level element that deep-equals some top-level element of b. An
        /// element with no exact match is compared with b's elements that share its element name
        /// and name attribute, and any of its children that deep-equal theirs are removed. b itself
        /// is never modified.
        /// </summary>
        internal static void SubtractIdentical(XDocument a, XDocument b)
        {
            bool removed;
            // ToArray snapshots the elements, so removing them does not disturb the enumeration.
            foreach (var e in a.Root.Elements().ToArray())
            {
                removed = false;
                foreach (var f in b.Root.Elements().ToArray())
                {
                    if (XNode.DeepEquals(e, f))
                    {
                        e.Remove();
                        removed = true;
                        break;
                    }
                }
                if (!removed)
                {
                    foreach (var f in b.Root.Elements().ToArray())
                    {
                        // Compares the name attribute values; a name attribute missing on both
                        // sides also matches.
                        if (e.Name == f.Name && (string)e.Attribute("name") == (string)f.Attribute("name"))
                        {
                            SubtractIdentical(e, f);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites per key and keeps keys that source lacks; the inner dictionaries are assigned
        /// by reference.
        /// </summary>
        internal void SetFrom(RuntimeResourcesContainer source)
        {
            foreach (var item in source.resources)
            {
                resources[item.Key] = item.Value;
            }
        }

        /// <summary>
        /// Works one level deep: removes children of a that deep-equal a child of b, without
        /// descending further.
        /// </summary>
        private static void SubtractIdentical(XElement a, XElement b)
        {
            foreach (var e in a.Elements().ToArray())
            {
                foreach (var f in b.Elements().ToArray())
                {
                    if (XNode.DeepEquals(e, f))
                    {
                        e.Remove();
                        break;
                    }
                }
            }
        }
    }
}
