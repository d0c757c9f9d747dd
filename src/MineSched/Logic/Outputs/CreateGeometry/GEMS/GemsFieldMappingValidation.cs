using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SharedGeometryModelWrapper.Gems;
using MineSched.Model.GraphicalOutput;
using MineSched.Util.Shared.Geometry;
using MineSched.Logic.Properties;

namespace MineSched.Logic.Outputs.CreateGeometry.GEMS
{
    /// <summary>
    /// This class contains information and methods to manage a GEMS sub table field mapping
    /// </summary>
    public class GEMSSubTableFieldMapping
    {
        /// <summary>
        /// Gets or sets the Name of a Physical Location in GEMS
        /// </summary>
        public string LocationFieldName { get; set; }

        /// <summary>
        /// Gets or sets the Name of the Physical Location Table in GEMS
        /// </summary>
        public string LocationTableName { get; set; }

        /// <summary>
        /// Gets or sets the Name of a Period Number (Representative/Combined Period) in GEMS
        /// </summary>
        public string PeriodNumberFieldName { get; set; }

        /// <summary>
        /// Gets or sets the Name of Representative/Combined Period Table in GEMS
        /// </summary>
        public string PeriodNumberTableName { get; set; }

        /// <summary>
        /// Gets or sets the Name of a Period Start Date
        /// </summary>
        public string PeriodStartFieldName { get; set; }

        /// <summary>
        /// Gets or sets the Name of  Period Start Date Table in GEMS
        /// </summary>
        public string PeriodStartTableName { get; set; }

        /// <summary>
        /// Gets or sets the Name of a Period End Date
        /// </summary>
        public string PeriodEndFieldName { get; set; }

        /// <summary>
        /// Gets or sets the Name of Period End Date Table in GEMS
        /// </summary>
        public string PeriodEndTableName { get; set; }

        /// <summary>
        /// Gets or sets the Name of an Elevation/Bench in GEMS
        /// </summary>
        public string ElevationFieldName { get; set; }

        /// <summary>
        /// Gets or sets the Name of an Elevation/Bench Table in GEMS
        /// </summary>
        public string ElevationTableName { get; set; }

        /// <summary>
        /// Gets or sets the Name of the Mining or Fill Direction  in GEMS
        /// </summary>
        public string MiningOrFillDirectionFieldName { get; set; }

        /// <summary>
        /// Gets or sets the Name of the Mining or Fill Direction Table in GEMS
        /// </summary>
        public string MiningOrFillDirectionTableName { get; set; }

        /// <summary>
        /// Gets or sets the Name of Bench Height in GEMS
        /// </summary>
        public string BenchHeightFieldName { get; set; }
        
        /// <summary>
        /// Gets or sets the Name of a Bench Height Table in GEMS
        /// </summary>
        public string BenchHeightTableName { get; set; }

        /// <summary>
        /// Gets or sets the Name of a Block/Shift Group in GEMS
        /// </summary>
        public string GroupFieldName { get; set; }

        /// <summary>
        /// Gets or sets the Name of a Block/Shift Group Table in GEMS
        /// </summary>
        public string GroupTableName { get; set; }

        /// <summary>
        /// Determines if any mapping has been set for this sub-table
        /// </summary>
        /// <returns>false if no field and table pair has been mapped</returns>
        public bool HasAnyMappings
        {
            get
            {
                // A pair counts as mapped only when both its field and its table name are
                // non-empty; a field without a table, or a table without a field, does not count.
                return !((string.IsNullOrEmpty(LocationFieldName) || string.IsNullOrEmpty(LocationTableName)) &&
                         (string.IsNullOrEmpty(PeriodNumberFieldName) || string.IsNullOrEmpty(PeriodNumberTableName)) &&
                         (string.IsNullOrEmpty(PeriodStartFieldName) || string.IsNullOrEmpty(PeriodStartTableName)) &&
                         (string.IsNullOrEmpty(PeriodEndFieldName) || string.IsNullOrEmpty(PeriodEndTableName)) &&
                         (string.IsNullOrEmpty(ElevationFieldName) || string.IsNullOrEmpty(ElevationTableName)) &&
                         (string.IsNullOrEmpty(MiningOrFillDirectionFieldName) || string.IsNullOrEmpty(MiningOrFillDirectionTableName)) &&
                         (string.IsNullOrEmpty(BenchHeightFieldName) || string.IsNullOrEmpty(BenchHeightTableName)) &&
                         (string.IsNullOrEmpty(GroupFieldName) || string.IsNullOrEmpty(GroupTableName)));
            }
        }
    }

    /// <summary>
    /// A utility class that can be used to validate a list of field mappings.
    /// </summary>
    public static class GemsFieldMappingValidator
    {

        /// <summary>
        /// Appends an error to the validation errors.
        /// </summary>
        /// <param name="errors">A list of validation sentences</param>
        /// <param name="title">A summary of the result element</param>
        /// <param name="message">An error message</param>
        private static void AddError(this List<string> errors, string title, string message)
        {
            // Each error is formatted through a resource pattern with the title and the message,
            // using the current UI culture, so the wording follows the user's language.
            errors.Add(string.Format(CultureInfo.CurrentUICulture, Resources.GemsFieldMappingValidation_Error_Formatting, title, message));
        }

        /// <summary>
        /// Validates the given list of field mappings.
        /// </summary>
        /// <param name="title">A summary of the result element</param>
        /// <param name="geometrySource">The GEMS geometry source holding the workspace.</param>
        /// <param name="fieldMappings">The list to validate.</param>
        /// <returns>A list of validation messages. The list will be empty if the items are all valid.</returns>
        public static IList<string> Validate(
            string title,
            GemsGeometrySource geometrySource,
            IList<GemsFieldMapping> fieldMappings)
        {
            var errors = new List<string>();

            // Without a geometry source there is no workspace to check against, so this single
            // error is returned and no mapping is examined.
            if (geometrySource == null)
            {
                errors.AddError(title, Resources.GemsFieldMappingValidation_Error_NoGeometrySource);
                return errors;
            }

            // The same address is used both to open the workspace and, further down, to look up
            // each table's index columns.
            string gemsConnectionString = geometrySource.FinalAddress;
            var gems = new Workspace(gemsConnectionString);

            // I don't need to check for 'NullReference' on 'gems'. It can't happen.

            if (string.IsNullOrEmpty(gems.Name))
            {
                // An empty workspace name is treated as a workspace that could not be opened, and
                // it stops the validation here.
                errors.AddError(title,Resources.Gems_InvalidWorkspace_Error);
                return errors;
            }

            // A null mapping list produces no errors, the same result as a list where every
            // mapping is valid.
            if (fieldMappings == null)
            {
                return errors;
            }

            // Only the mappings returned by ValidMappings are checked, grouped by table, so each
            // table's definition and index columns are looked up once per table rather than once
            // per mapping.
            foreach (var mappings in fieldMappings.ValidMappings().GroupBy(m => m.TableName))
            {
                string tableName = mappings.Key;

                // When a table is missing, one error is reported for the whole table and none of
                // its columns are checked.
                if (!gems.ChildTableDefinitions.Tables.Contains(tableName))
                {
                    string message = string.Format(CultureInfo.CurrentUICulture, Resources.GemsFieldMappingValidation_Error_TableMissing, tableName);
                    errors.AddError(title, message);
                    continue;
                }

                // Index columns are not allowed as output targets, so they are read here before
                // the columns are checked.
                IList<string> tableIndexColumns = WorkspaceHelper.GetTableIndexColumnNames(gemsConnectionString, tableName);

                DataTable table = gems.ChildTableDefinitions.Tables[tableName];

                foreach (var mapping in mappings)
                {
                    // The checks run in order: the column exists, it is not an index column, then
                    // its type matches. Each mapping gets at most one error, which is the first
                    // check it fails.
                    if (!table.Columns.Contains(mapping.ColumnName))
                    {
                        string message = string.Format(
                            CultureInfo.CurrentUICulture,
                            Resources.GemsFieldMappingValidation_Error_ColumnMissing,
                            tableName, mapping.ColumnName);

                        errors.AddError(title, message);
                        continue;
                    }

                    if (tableIndexColumns.Contains(mapping.ColumnName))
                    {
                        string message = string.Format(
                            CultureInfo.CurrentUICulture,
                            Resources.GemsFieldMappingValidation_Error_ColumnIsTableIndex,
                            tableName, mapping.ColumnName);

                        errors.AddError(title, message);
                        continue;
                    }

                    DataColumn column = table.Columns[mapping.ColumnName];
                    // The column's type must equal the target type exactly, so a type that would
                    // convert is still reported as a mismatch.
                    if (column.DataType != mapping.TargetType)
                    {
                        string message = String.Format(
                            CultureInfo.CurrentUICulture,
                            Resources.GemsFieldMappingValidation_Error_ColumnTypeMismatch,
                            tableName, mapping.ColumnName);

                        errors.AddError(title, message);
                        continue;
                    }
                }
            }

            return errors;
        }
    }
}
