/*
 * Describes one workspace by name, url, type, subtype and description. It lazily fetches the
 * header table name, the header table and the child table definitions from WorkspaceHelper using
 * the url, and caches each result in a field on first access. Disposal frees only the two cached
 * ADO.NET objects; the descriptive strings need no cleanup.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace SharedGeometryModelWrapper.Gems
{
    [DebuggerDisplay("{_url}")]
    public partial class Workspace : IDisposable
    {
        private string _name;
        private string _url;
        private WorkspaceType _type;
        private WorkspaceSubtype _subType;
        private string _description;
        private string _cachedHeaderTableName;
        private DataTable _cachedHeaderTable;
        private DataSet _cachedChildTableDefinitions;

        internal Workspace(string name, string url, WorkspaceType type, WorkspaceSubtype subtype, string description)
        {
            _name = name;
            _url = url;
            _type = type;
            _subType = subtype;
            _description = description;
            // Starting from string.Empty makes the first HeaderTableName read trigger the lookup.
            _cachedHeaderTableName = string.Empty;
            _cachedHeaderTable = null;
            _cachedChildTableDefinitions = null;
        }

        private void DestroySelf()
        {
            if(_cachedHeaderTable != null)
            {
                _cachedHeaderTable.Dispose();
                _cachedHeaderTable = null;
            }
            if(_cachedChildTableDefinitions != null)
            {
                _cachedChildTableDefinitions.Dispose();
                _cachedChildTableDefinitions = null;
            }
        }

        public string Name { get => _name; }
        public string Url { get => _url; }
        public WorkspaceType Type { get => _type; }
        public WorkspaceSubtype Subtype { get => _subType; }
        public string Description { get => _description; }

        public string HeaderTableName
        {
            get
            {
                // If WorkspaceHelper returns null or an empty name, nothing useful is cached, so
                // every later read repeats the lookup.
                if(string.IsNullOrEmpty(_cachedHeaderTableName))
                {
                    _cachedHeaderTableName = WorkspaceHelper.GetHeaderTableName(_url);
                }
                return _cachedHeaderTableName;
            }
        }

        public DataTable HeaderTable
        {
            get
            {
                // A null result from GetHeaderTable is not kept, so the lookup repeats on the next
                // read. A non-null table is handed to every caller as the same instance and is
                // disposed together with this workspace.
                if(_cachedHeaderTable == null)
                {
                    _cachedHeaderTable = WorkspaceHelper.GetHeaderTable(_url);
                }
                return _cachedHeaderTable;
            }
        }

        public DataSet ChildTableDefinitions
        {
            get
            {
                if(_cachedChildTableDefinitions == null)
                {
                    _cachedChildTableDefinitions = WorkspaceHelper.GetChildTableDefinitions(_url);
                }
                return _cachedChildTableDefinitions;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            // Only explicit disposal frees the cached table and data set; with false, nothing is
            // released.
            if(isDisposing)
            {
                DestroySelf();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
