/*
 * Resolves localized runtime resources per culture by layering a read-only master set, found on
 * the system search paths, under a per-user set that can be edited and saved.
 * EnsureResourcesLoaded creates the containers for a culture on first use, and every public lookup
 * calls it before reading the two dictionaries, which are keyed by culture name. Lookups walk the
 * culture hierarchy from the invariant root down to the requested culture. More specific cultures
 * therefore override general ones, and user entries override master entries at the same level.
 * Load failures are swallowed and leave empty containers, while Save reports write failures as
 * IOException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Util;
using System.IO;
using System.Globalization;
using System.Threading;
using MineSched.Util.IO;

namespace MineSched.Util.RuntimeResources
{
    public class RuntimeResourceManager
    {
        /// <summary>
        /// Shared instance whose files are named after "RuntimeResources"; it starts with an empty
        /// search path list and no user directory until callers set them.
        /// </summary>
        static RuntimeResourceManager defaultManager = new RuntimeResourceManager("RuntimeResources");

        static bool allowEditing = false;

        /// <summary>
        /// Cache of computed hierarchies, shared by every manager and keyed by the requested
        /// culture; the cached lists are handed out as-is, so callers must not modify them.
        /// </summary>
        static Dictionary<CultureInfo, List<CultureInfo>> cachedHeirarchies = new Dictionary<CultureInfo, List<CultureInfo>>(CultureInfoComparer.Default);

        private string name;
        private List<string> systemSearchPaths = new List<string>();

        /// <summary>
        /// Keyed by CultureInfo.Name, so the invariant culture uses the empty string. Once a key is
        /// present here the culture counts as loaded, even if loading failed, and it is never read
        /// from disk again.
        /// </summary>
        private Dictionary<string, RuntimeResourcesContainer> masterResources = new Dictionary<string, RuntimeResourcesContainer>();
        /// <summary>
        /// Same keys as masterResources; this is the only set SetResource writes to and Save
        /// persists. After ClearUserResources it can lack a key that masterResources has, which
        /// EnsureResourcesLoaded repairs.
        /// </summary>
        private Dictionary<string, RuntimeResourcesContainer> userResources = new Dictionary<string, RuntimeResourcesContainer>();


        private RuntimeResourceManager(string name)
        {
            // Only the options overload of Create turns this off.
            AutomaticLoading = true;
            this.name = name;
            
        }

        public static bool AllowEditing
        {
            get { return RuntimeResourceManager.allowEditing; }
            set { RuntimeResourceManager.allowEditing = value; }
        }

        protected bool AutomaticLoading { get; set; }

        public static RuntimeResourceManager Default
        {
            get
            {
                return RuntimeResourceManager.defaultManager;
            }
            
        }

        public string Name
        {
            get { return this.name; }
            
        }

        /// <summary>
        /// Static, so it applies to every manager; when false, LoadResources skips the user file
        /// and user containers start empty.
        /// </summary>
        public static bool LoadUserResources { get; set; }

        public List<string> SystemSearchPaths
        {
            get { return systemSearchPaths; }
            
        }

        /// <summary>
        /// Combined with GetFilenameForCulture to give both the load path and the save path of user
        /// files.
        /// </summary>
        public string UserResourceDirectory { get; set; }

        /// <summary>
        /// Union drops duplicates, so a culture with both master and user containers appears once;
        /// only cultures already passed through EnsureResourcesLoaded are listed.
        /// </summary>
        public IEnumerable<CultureInfo> KnownCultures
        {
            get { return KnownMasterCultures.Union(KnownUserCultures); }
            
        }

        public IEnumerable<CultureInfo> KnownMasterCultures
        {
            get { return masterResources.Keys.Select(name => CultureInfo.GetCultureInfo(name)); }
            
        }

        public IEnumerable<CultureInfo> KnownUserCultures
        {
            get { return userResources.Keys.Select(name => CultureInfo.GetCultureInfo(name)); }
            
        }

        /// <summary>
        /// Counts individual resources across all loaded user containers, not keys or cultures.
        /// </summary>
        public int TotalUserTranslationsCount
        {
            get
            {
                return userResources.Values.Select(container => container.Count).Sum();
            }
            
        }


        public static RuntimeResourceManager Create(string name)
        {
            return new RuntimeResourceManager(name);
        }

        /// <summary>
        /// Returns the chain from the invariant root down to the target, root first; for example
        /// fr-FR gives [invariant, fr, fr-FR]. A null target falls back to the current thread's UI
        /// culture, and that resolved culture is also the cache key.
        /// </summary>
        public static List<CultureInfo> GetCultureHeirarchy(CultureInfo targetCulture)
        {
            if (targetCulture == null)
            {
                targetCulture = Thread.CurrentThread.CurrentUICulture;
            }

            CultureInfo culture = targetCulture;

            List<CultureInfo> heirarchy;

            if (cachedHeirarchies.TryGetValue(targetCulture, out heirarchy))
            {
                return heirarchy;
            }

            heirarchy = new List<CultureInfo>();
            heirarchy.Add(culture);

            // Each parent is inserted at the front, and the loop stops when a culture's parent is
            // the entry just inserted; the invariant culture is its own parent, which ends the
            // walk there.
            while (culture.Parent != heirarchy[0])
            {
                culture = culture.Parent;
                heirarchy.Insert(0, culture);
            }

            cachedHeirarchies[targetCulture] = heirarchy;

            return heirarchy;
        }


        /// <summary>
        /// Drops the user containers of every culture. The next access creates them again empty and
        /// does not reread the user files, because the master containers are still present.
        /// </summary>
        public void ClearUserResources()
        {
            userResources.Clear();
        }

        /// <summary>
        /// Checks each level from root to target and keeps the last non-null hit, so the most
        /// specific culture with an entry wins and, within one level, the user entry beats the
        /// master one. For example, a master entry in fr and a user entry in the invariant culture
        /// mean a request for fr-FR returns the fr master entry. Returns null when no level has a
        /// match.
        /// </summary>
        public RuntimeResource GetResource(string container, string target, string type, CultureInfo culture)
        {
            RuntimeResource retval = null;
            foreach (var cult in GetCultureHeirarchy(culture))
            {
                EnsureResourcesLoaded(cult);
                retval = userResources[cult.Name].Get(container, target, type)
                    ?? masterResources[cult.Name].Get(container, target, type)
                    ?? retval;
            }

            return retval;
        }

        public void SetResource(string container, string target, CultureInfo culture, RuntimeResource resource)
        {
            // Writes only to the user container of this exact culture, not its parents; the change
            // stays in memory until Save.
            EnsureResourcesLoaded(culture);

            RuntimeResourcesContainer resources = userResources[culture.Name];

            resources.Set(container, target, resource);
        }

        /// <summary>
        /// Includes cultures that only have master entries, for which the possibly empty user
        /// container is written.
        /// </summary>
        public void Save()
        {
            foreach (var culture in KnownCultures)
            {
                // A culture that can't be written is reported, and the others are still saved.
                try
                {
                    Save(culture);
                }
                catch (IOException exception)
                {
                    MSLog.Error(exception.Message);
                }
            }
        }

        public void Save(CultureInfo culture)
        {
            // Loading first means a culture not seen before has its user file read (when
            // LoadUserResources is on) and written back, instead of failing on a missing key.
            EnsureResourcesLoaded(culture);

            RuntimeResourcesContainer userResources = this.userResources[culture.Name];

            // A failed write is reported to the caller as an IOException.
            string path = GetUserResourcePath(culture);
            if (!TrySaveResources(path, userResources))
            {
                throw new IOException(string.Format("Unable to save user resources to '{0}'.", path));
            }
        }

        /// <summary>
        /// Merges this culture alone, without parents: master entries first, then user entries
        /// replace them per container/target key. SetFrom replaces the whole set of types under a
        /// key, so a user entry hides every master type under that key. Inner dictionaries are
        /// shared with the source containers by reference.
        /// </summary>
        public RuntimeResourcesContainer GetResourcesForCulture(CultureInfo culture)
        {
            RuntimeResourcesContainer retval = new RuntimeResourcesContainer();

            EnsureResourcesLoaded(culture);

            retval.SetFrom(masterResources[culture.Name]);
            retval.SetFrom(userResources[culture.Name]);

            return retval;

        }

        /// <summary>
        /// Same merge as GetResourcesForCulture but over the hierarchy, root first, so more
        /// specific cultures replace keys set by their parents.
        /// </summary>
        public RuntimeResourcesContainer GetResources(CultureInfo culture)
        {
            RuntimeResourcesContainer retval = new RuntimeResourcesContainer();

            foreach (var cult in GetCultureHeirarchy(culture))
            {
                EnsureResourcesLoaded(cult);

                retval.SetFrom(masterResources[cult.Name]);
                retval.SetFrom(userResources[cult.Name]);
            }

            return retval;
        }

        /// <summary>
        /// Master entries only, merged over the hierarchy in the same root-first order.
        /// </summary>
        public RuntimeResourcesContainer GetMasterResources(CultureInfo culture)
        {
            RuntimeResourcesContainer retval = new RuntimeResourcesContainer();

            foreach (var cult in GetCultureHeirarchy(culture))
            {
                EnsureResourcesLoaded(cult);

                retval.SetFrom(masterResources[cult.Name]);
            }

            return retval;
        }

        /// <summary>
        /// Returns the manager's own container, so changes to it alter later lookups.
        /// </summary>
        public RuntimeResourcesContainer GetMasterResourcesForCulture(CultureInfo culture)
        {
            EnsureResourcesLoaded(culture);

            return masterResources[culture.Name];
        }

        /// <summary>
        /// Returns the manager's own container, the same one SetResource writes to.
        /// </summary>
        public RuntimeResourcesContainer GetUserResourcesForCulture(CultureInfo culture)
        {
            EnsureResourcesLoaded(culture);

            return userResources[culture.Name];
        }

        /// <summary>
        /// The invariant culture has an empty name and gets the bare file name. Other cultures
        /// append their name, so manager "RuntimeResources" with fr-FR gives
        /// "RuntimeResources-fr-FR.xml".
        /// </summary>
        public string GetFilenameForCulture(CultureInfo culture)
        {
            if (!string.IsNullOrEmpty(culture.Name))
            {
                return string.Format("{0}-{1}.xml", Name, culture.Name);
            }
            else
            {
                return string.Format("{0}.xml", Name);
            }
        }


        /// <summary>
        /// Any failure, including a missing file, becomes false so LoadResources can move on to the
        /// next search path.
        /// </summary>
        private static bool TryLoadResources(string pathname, RuntimeResourcesContainer resources)
        {
            try
            {
                resources.Load(pathname);
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns any exception from the write into false; Save(CultureInfo) turns that into an
        /// IOException.
        /// </summary>
        private static bool TrySaveResources(string pathname, RuntimeResourcesContainer resources)
        {
            try
            {
                resources.Save(pathname);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private string GetUserResourcePath(CultureInfo culture)
        {
            return FileTools.CombinePath(UserResourceDirectory, GetFilenameForCulture(culture));

        }



        /// <summary>
        /// On first access for a culture name, creates both containers, fills them from disk when
        /// AutomaticLoading is on, and stores them even if loading failed, so a failed load is not
        /// retried. Every caller relies on both dictionaries holding the key afterwards.
        /// </summary>
        private void EnsureResourcesLoaded(CultureInfo culture)
        {
            if (!masterResources.ContainsKey(culture.Name))
            {
                RuntimeResourcesContainer masterResources = new RuntimeResourcesContainer();
                RuntimeResourcesContainer userResources = new RuntimeResourcesContainer();

                try
                {
                    if (AutomaticLoading)
                    {
                        LoadResources(culture, masterResources, userResources);
                    }
                }
                catch (FileNotFoundException)
                {
                    // No translation available for this culture; this is not an exceptional condition.
                }
                catch (Exception)
                {
                    // Unable to load the resource file, but other resource files may still work, so don't
                    // throw an exception. Just silently fail.
                }

                this.userResources[culture.Name] = userResources;
                this.masterResources[culture.Name] = masterResources;

            }

            // Covers a culture whose master container exists but whose user container was removed
            // by ClearUserResources.
            if (!this.userResources.ContainsKey(culture.Name))
            {
                this.userResources[culture.Name] = new RuntimeResourcesContainer();
                
            }
        }

        /// <summary>
        /// Search paths are tried in list order and the first file that loads wins; later paths are
        /// not read. The user file is read separately, and only when LoadUserResources is set.
        /// </summary>
        private void LoadResources(CultureInfo culture, RuntimeResourcesContainer masterResources, RuntimeResourcesContainer userResources)
        {
            foreach (var searchPath in SystemSearchPaths)
            {
                var filepath = Path.Combine(searchPath, GetFilenameForCulture(culture));

                if (TryLoadResources(filepath, masterResources))
                {
                    break;
                }
            }



            // only use the user resources if we are intending to allow them.
            if (LoadUserResources)
            {
                TryLoadResources(GetUserResourcePath(culture), userResources);
            }

        }

        /// <summary>
        /// Only NoAutomaticLoading changes behaviour; with it, cultures get empty containers and
        /// nothing is read from disk.
        /// </summary>
        public static RuntimeResourceManager Create(String name, RuntimeResourceManagerOptions options)
        {
            // placeholder in case we need to add more options
            var retval = Create(name);

            // Compared by equality, so only this exact value disables loading.
            if (options == RuntimeResourceManagerOptions.NoAutomaticLoading)
            {
                retval.AutomaticLoading = false;
            }
            return retval;
        }
    }
}
