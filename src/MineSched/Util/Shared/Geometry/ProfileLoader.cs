/*
 * Lists profile groups, and the profile names within one group, from a GEMS source. Each call
 * initialises the geometry model, runs the Access compatibility check on the source, opens a new
 * Connection and copies the results into a list.
 */
using System.Collections.Generic;
using System.Linq;

using MineSched.Util.GEMS;

using SharedGeometryModelWrapper.Gems;

namespace MineSched.Util.Shared.Geometry
{
    public static class ProfileLoader
    {
        public static IList<string> GetProfileGroups(string source)
        {
            GeometryModelManager.Initialize();
            GEMSAccessDriverHelper.CheckForAccessDatabaseCompatabilityError(source);

            var connection = new Connection(source);

            return connection.GetProfileGroups().ToList();
        }

        public static IList<string> GetProfileNames(string source, string profileGroup)
        {
            GeometryModelManager.Initialize();
            GEMSAccessDriverHelper.CheckForAccessDatabaseCompatabilityError(source);

            var connection = new Connection(source);

            // Profile names are taken from the tunnel headings of the given group.
            return connection.GetTunnelHeadings(profileGroup).ToList();
        }
    }
}
