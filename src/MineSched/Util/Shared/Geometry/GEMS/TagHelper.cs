/*
 * Writes a tag into an entity's header, silently skipping null or empty values and any header
 * table without a string TAG column.
 */
using System;

namespace MineSched.Util.Shared.Geometry.GEMS
{
    public static class TagHelper
    {
        public const string TagColumnName = "TAG";

        public static void SetTag(this IGEMSEntityHelper entity, string value)
        {
            if (!String.IsNullOrEmpty(value) && entity.WorkspaceInfo.HeaderTable.HasColumn(TagColumnName, typeof(string)))
            {
                entity.Header.SetValue(TagColumnName, value);
            }
        }
    }
}
