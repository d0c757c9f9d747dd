/*
 * Describes how a key maps to a table column, together with the type its values convert to.
 * ValidMappings filters a list down to the mappings that name both a table and a column.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Model.GraphicalOutput
{
    [Serializable]
    public class GemsFieldMapping
    {
        public object Key { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }

        public Type TargetType { get; set; }
        public GemsFieldMapping(object key, string tableName, string columnName, Type targetType)
        {
            this.Key = key;
            this.TableName = tableName;
            this.ColumnName = columnName;
            this.TargetType = targetType;
        }

        public override string ToString()
        {
            // The type comes first, and an empty table or column prints as "null". For example,
            // key Grade, an empty table, column Au and type Double give "(System.Double)Grade ->
            // null:Au".
            return string.Format("({3}){0} -> {1}:{2}",
                Key,
                string.IsNullOrEmpty(TableName) ? "null" : TableName,
                string.IsNullOrEmpty(ColumnName) ? "null" : ColumnName,
                TargetType);
        }
    }
    public static class GemsFieldMappingExtensions
    {
        public static IEnumerable<GemsFieldMapping> ValidMappings(this IList<GemsFieldMapping> fieldMappings)
        {
            if (fieldMappings != null)
            {
                // A mapping missing either the table or the column is dropped, because it cannot
                // point at a real field.
                return fieldMappings.Where(m => !string.IsNullOrEmpty(m.ColumnName) && !string.IsNullOrEmpty(m.TableName));
            }
            // A null list yields null rather than an empty sequence, so callers must check before
            // enumerating.
            return null;
        }
    }
}
