/*
 * Process-wide cache of GEMS workspace lists, keyed by project file path and ignoring case. A
 * lazily created singleton holds the dictionary, and its first use initialises the geometry model
 * manager. Every public call locks the dictionary, so a path's workspaces are loaded once and kept
 * until that path is invalidated or the cache is cleared.
 */
using System;
using System.Collections.Generic;
using MineSched.Util.GEMS;
using SharedGeometryModelWrapper;
using Ra = SharedGeometryModelWrapper.Gems;

namespace MineSched.Util.Shared.Geometry.GEMS
{
    public class GemsWorkspaceCache
    {
        private Dictionary<string, IList<Ra.Workspace>> _workspaceCache;

        private  static object _singletonLock = new object();
        private static GemsWorkspaceCache _singleton;

        private GemsWorkspaceCache()
        {
            GeometryModelManager.Initialize();
            _workspaceCache = new Dictionary<string, IList<Ra.Workspace>>(StringComparer.OrdinalIgnoreCase);
        }

        private static GemsWorkspaceCache Current
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads from both constructing it.
                if (_singleton == null)
                {
                    lock (_singletonLock)
                    {
                        if (_singleton == null)
                        {
                            _singleton = new GemsWorkspaceCache();
                        }
                    }
                }
                return _singleton;
            }
        }

        public static IList<Ra.Workspace> GetCachedWorkspaces(string _gemsProjectFilePath)
        {
            lock (Current._workspaceCache)
            {
                if (!Current._workspaceCache.ContainsKey(_gemsProjectFilePath))
                {
                    // Compatibility is checked before the connection is opened, and only on a
                    // cache miss; a cached path is returned without checking again.
                    GEMSAccessDriverHelper.CheckForAccessDatabaseCompatabilityError(_gemsProjectFilePath);
                    // The workspaces are copied into a new list, so the cached value does not
                    // depend on the sequence the connection returned.
                    Current._workspaceCache[_gemsProjectFilePath] = new List<Ra.Workspace>(new Ra.Connection(_gemsProjectFilePath).GetWorkspaces());
                }
                return Current._workspaceCache[_gemsProjectFilePath];
            }
        }

        public static void ClearCache()
        {
            lock (Current._workspaceCache)
            {
                Current._workspaceCache.Clear();
            }
        }

        public static void Invalidate(string _gemsProjectFilePath)
        {
            lock (Current._workspaceCache)
            {
                // Removing a path that was never cached does nothing; the next GetCachedWorkspaces
                // call for that path reloads it.
                Current._workspaceCache.Remove(_gemsProjectFilePath);
            }
        }
    }
}
