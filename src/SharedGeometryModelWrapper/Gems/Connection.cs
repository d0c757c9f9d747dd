using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedGeometryModelWrapper.Gems
{
    /// <summary>
    /// A connection to the database of a GEMS project file.
    /// </summary>
    public class Connection
    {
        private readonly string _projectFile;

        public Connection(string projectFile)
        {
            _projectFile = projectFile;
        }

        public IEnumerable<Workspace> GetWorkspaces()
        {
            return SADM.GemsDatabase.WorkspaceNames(_projectFile).Select(name =>
            {
                var url = SADM.GemsDatabase.Url(_projectFile, name);
                var definition = SADM.GemsDatabase.Workspace(url);
                return new Workspace(definition.Name, url, (WorkspaceType)definition.Type, (WorkspaceSubtype)definition.Subtype, definition.Description);
            }).ToList();
        }

        public IEnumerable<string> GetProfileGroups()
        {
            return SADM.GemsDatabase.ProfileGroups(_projectFile);
        }

        public IEnumerable<string> GetTunnelHeadings(string profileGroup)
        {
            return SADM.GemsDatabase.ProfileNames(_projectFile, profileGroup);
        }

        /// <summary>
        /// The stand-in's databases are folders, not Access files, unless the project is an .mdb.
        /// </summary>
        public DatabaseType GetDatabaseType()
        {
            return _projectFile.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase) ? DatabaseType.DATABASETYPE_ACCESS : DatabaseType.DATABASETYPE_SQL;
        }
    }
}
