/*
 * Moves location definitions, each with up to six spatial constraints, between a schedule and the
 * Locations worksheet of a SpreadsheetGear workbook. It handles both the current 72-column row
 * layout and a legacy layout of 67 columns. On import, rows pass through ReadRows into
 * ReadLocation_7_1, which updates the location of the same name or appends a new one; afterwards
 * ReadWorksheet_ms_location_6_1 removes every location that no row named. ReadLocation_5_0 widens
 * legacy rows and WriteLocation_5_0 narrows them, so both layouts share the column logic of
 * ReadLocation_7_1 and WriteLocation_7_1. Each constraint fills an 8-column slot whose third
 * column names its kind, and ReadConstraint and WriteConstraint dispatch on that kind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.Model.Constraints;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Shared.Geometry;
using System.IO;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    partial class WorkbookImportExport
    {
        #region Internal - Importing Locations

        /// <summary>
        /// Imports the Locations sheet in three steps: read every data row, delete the locations no
        /// row named, then carry the diagram placement of one deleted location over to its likely
        /// replacement.
        /// </summary>
        internal void ReadWorksheet_ms_location_6_1(ScheduleDefinition schedule, SpreadsheetGear.IWorkbook workbook)
        {
            // The default sheet info supplies both the worksheet and the cell range that holds
            // location rows.
            var location = WorkbookInfo.GetDefaultSheetInfo(Category.Locations);
            var sheet = location.GetSheet(workbook);
            int deletedCount = 0;

            using (schedule.Locations.UpdateBlock(true))
            {
                // RaiseEventsFlag is static, so switching it off silences events for every
                // LocationDefinition, not only these. It is switched back on just before the
                // update block closes.
                LocationDefinition.RaiseEventsFlag = false;

                // Grab a copy of the existing locations (the array, not the objects)
                var existingLocations = schedule.Locations.ToArray();

                // Holds each location that a row with a non-empty name created or updated. The
                // deletion pass below uses it as the keep list.
                var locationsReadIn = new List<LocationDefinition>();
                // Each row goes to ReadLocation_7_1, which appends to locationsReadIn and adds new
                // locations to schedule.Locations itself.
                ReadRows(schedule, sheet.Cells[location.DataRange], delegate(ScheduleDefinition sDef, object[] values)
                { return ReadLocation_7_1(sDef, values, locationsReadIn); });

                // These three values end up holding the canvas position, image and colour of the
                // last location removed. Because the loop runs backward, that is the removed
                // location with the lowest index.
                Image imageToUse = null;
                Color? imageColorToUse = null;
                Diagram.PointD imageCanvasLocation = LocationDefinition.InvalidCanvasLocation;

                // we're deleting from the back toward the front
                for (int i = schedule.Locations.Count - 1; i>=0; i--)
                {
                    // A location survives only if the same object, compared with ==, was touched
                    // by some row. Existing locations found by name are reused, so a renamed row
                    // does not keep its old entry.
                    if (!locationsReadIn.Any(m => m == schedule.Locations[i]))
                    {
                        imageCanvasLocation = schedule.Locations[i].CanvasLocation;
                        imageToUse = schedule.Locations[i].Image;
                        imageColorToUse = schedule.Locations[i].ImageColor;
                        // Running from the back means RemoveAt only shifts entries the loop has
                        // already visited.
                        schedule.Locations.RemoveAt(i);
                        deletedCount += 1;
                    }
                }

                // This treats the import as a rename. Example: the existing locations are A, B and
                // C, and the sheet lists A, B and D. D is appended, C is removed, deletedCount is
                // 1 and both counts are 3, so D takes over C's canvas position and image.
                if (deletedCount == 1 && existingLocations.Any() && existingLocations.Count() == locationsReadIn.Count)
                {
                    // With unique names on the sheet, one deletion and equal counts mean exactly
                    // one row created a new location. New locations are appended, so Last is that
                    // new location.
                    schedule.Locations.Last().CanvasLocation = imageCanvasLocation;
                    schedule.Locations.Last().Image = imageToUse;
                    schedule.Locations.Last().ImageColor = imageColorToUse;
                }

                LocationDefinition.RaiseEventsFlag = true;
            }
        }

        #endregion

        #region Internal - Exporting Locations
        public void WriteWorksheet_ms_location_5_0(ScheduleDefinition schedule, SpreadsheetGear.IWorksheet worksheet)
        {
            // The sheet is stamped as version 5.0.0 before any rows are written.
            SetVersion(worksheet, new WorkbookVersion(5, 0, 0));
            // Columns B through BP are 67 columns, matching the 67-entry row that
            // WriteLocation_5_0 fills. Data starts at row 24.
            var sheet = worksheet.Cells["B24:BP1048575"];

            sheet = WriteRows(schedule, schedule.Locations, sheet, WriteLocation_5_0);
        }

        public void WriteWorksheet_ms_location_7_1(ScheduleDefinition schedule, SpreadsheetGear.IWorkbook workbook)
        {
            var location = WorkbookInfo.GetDefaultSheetInfo(Category.Locations);
            var sheet = location.GetSheet(workbook);

            // legacyExport is false here, so geometry columns receive serialized geometry sources
            // rather than plain file addresses.
            WriteRows(schedule, schedule.Locations, sheet.Cells[location.DataRange], (sDef, lDef, data) => WriteLocation_7_1(sDef, lDef, data, false));
        }
        #endregion

        #region Private - Importing Locations

        /// <summary>
        /// Converts a 67-column legacy row into the current layout, imports it through
        /// ReadLocation_7_1, and then re-reads the one legacy geometry column, whose meaning
        /// depends on the mining method.
        /// </summary>
        bool ReadLocation_5_0(ScheduleDefinition schedule, object[] values, List<LocationDefinition> locationsReadIn)
        {
            // A 67-entry legacy row becomes 71 entries. Because the length is not 72,
            // ReadLocation_7_1 reads it with an index correction of 0.
            object[] data = new object[values.Length + 4];
            Array.Copy(values, 0, data, 0, 2);    // Active and Name
            Array.Copy(values, 2, data, 4, 13);   // Location type through the string file, as WriteLocation_5_0 writes them
            // The legacy tail starting at column 15 lands at index 19. Indices 2, 3, 17 and 18 of
            // the new array stay null, so the current reader sees empty values there.
            Array.Copy(values, 15, data, 19, values.Length - 15);     // The 4 Geological through BlockConstraints3

            var didImport = ReadLocation_7_1(schedule, data, locationsReadIn);
            if (didImport)
            {
                // The geometry name gets ".str" appended only when the bare name is missing on
                // disk and the ".str" file exists.
                var stringGeomSource = FixForExistingFilename((string)schedule.WorkingDirectory, (string)GetFilenameValue(data[16]), ".str");
                LocationDefinition.MiningMethods mm = GetLocationDefinitionMiningMethodsValue(data[7]);
                if (mm == LocationDefinition.MiningMethods.Dipping || mm == LocationDefinition.MiningMethods.Slicing)
                {
                    // For Dipping or Slicing the same cell is repaired again with ".dtm". This
                    // replaces the ".str" result both here and in the row written back below.
                    stringGeomSource = FixForExistingFilename((string)schedule.WorkingDirectory, (string)GetFilenameValue(data[16]), ".dtm");
                    // The legacy sheet's one geometry column names the solids (.dtm) file of a
                    // Dipping or Slicing location, so the repaired name becomes its solids geometry.
                    locationsReadIn.Last().SolidsGeometrySource = GeometrySourceFactory.FromSerialized((string)schedule.WorkingDirectory, stringGeomSource);
                }
                // This also writes the repaired file name back into the caller's row array.
                values[14] = stringGeomSource;
            }

            return didImport;
        }

        /// <summary>
        /// Applies one row to the schedule and returns true if it did. A blank name skips the row
        /// and returns false. Type-specific columns follow the current layout, shifted by the index
        /// correction below.
        /// </summary>
        bool ReadLocation_7_1(ScheduleDefinition schedule, object[] values, List<LocationDefinition> locationsReadIn)
        {
            var locationName = GetStringValue(values[1]);
            if (locationName.Length > 0)
            {
                var isNew = false;

                // The first location whose name matches is updated in place. Properties that have
                // no column, such as the canvas position and image, therefore keep their values on
                // re-import.
                var location = schedule.FindLocationsMatching(locationName).FirstOrDefault() as LocationDefinition;
                if (location == null)
                {
                    // A new location starts from the schedule's working directory and gets its
                    // canvas position only after every column has been applied.
                    location = new LocationDefinition { DefaultWorkingDirectory = (string)schedule.WorkingDirectory };
                    isNew = true;
                }

                location.Active = GetBooleanValue(values[0], true);
                location.Name = locationName;

                {
                    int locationDataArrayIndexCorrection = 0;
                    // A 72-entry array is the full row written by WriteLocation_7_1, where the
                    // location type sits at index 5. Any other length, such as the 71 entries
                    // built by ReadLocation_5_0, reads each column one index earlier.
                    if (values.Count() == 72)
                        locationDataArrayIndexCorrection = 1;    //34/72 - if missing, all of the rest of the columns shift left by 1, because one hasn't been added yet
                    GetLocationDefinitionLocationTypesValue(location, values[4 + locationDataArrayIndexCorrection]);     //location types
                    // The location-type column is applied first, because it sets Configuration.
                    // Configuration decides whether the collection, geometry and DTM object
                    // columns are read at all.
                    if (location.Configuration == LocationDefinition.LocationConfiguration.CollectionMembership)
                    {
                        var collectionName = GetStringValue(values[1 + locationDataArrayIndexCorrection]);

                        var collection = FindCollection(schedule, collectionName);
                        if (collection == null)
                        {
                            // If the collection is not found, only a warning is logged and the
                            // location keeps whatever collection it had before.
                            Log(ErrorLevel.Warning, string.Empty, "Could not find collection '{0}' for location {1}.", collectionName, location.Name);
                        }
                        else
                        {
                            location.Collection = collection;
                        }

                        location.GeometrySource = GeometrySourceFactory.FromSerialized((string)schedule.WorkingDirectory, (string)values[2 + locationDataArrayIndexCorrection]);
                        location.DTMObject = GetStringValue(values[3 + locationDataArrayIndexCorrection]);
                    }

                    var geoSourceName = GetStringValue(values[6 + locationDataArrayIndexCorrection]);
                    // The lookup result is assigned even when it is null, so an unknown or empty
                    // name clears any earlier geological source.
                    location.GeologicalSource = FindGeoSource(schedule, geoSourceName);

                    if (location.GeologicalSource == null)
                    {
                        Log(ErrorLevel.Warning, string.Empty, "Could not find geological source '{0}' for location {1}.", geoSourceName, location.Name);
                    }

                    location.MiningMethod = GetLocationDefinitionMiningMethodsValue(values[7 + locationDataArrayIndexCorrection]);
                    decimal directionNumber = 0;
                    string directionDField = "";
                    // The parsed angle or field is stored only for the direction that uses it.
                    // Other directions leave DirectionNumber and DirectionDField at their previous
                    // values.
                    location.Direction = GetLocationDefinitionDirectionsValue(values[8 + locationDataArrayIndexCorrection], out directionNumber, out directionDField);

                    if (location.Direction == LocationDefinition.Directions.FixedAngle)
                    {
                        location.DirectionNumber = directionNumber;
                    }
                    else if (location.Direction == LocationDefinition.Directions.DField)
                    {
                        location.DirectionDField = directionDField;
                    }

                    location.ConsolidateBlocks = GetBooleanValue(values[9 + locationDataArrayIndexCorrection], false);
                    // Empty block-size cells fall back to 50 in both the Y and X directions.
                    location.BlockSizeY = GetDecimalValue(values[10 + locationDataArrayIndexCorrection], 50);
                    location.BlockSizeX = GetDecimalValue(values[11 + locationDataArrayIndexCorrection], 50);

                    location.BenchElevation = GetLocationDefinitionBenchElevationsValue(values[12 + locationDataArrayIndexCorrection]);
                    location.FirstBenchElevation = GetStringValue(values[13 + locationDataArrayIndexCorrection]);
                    location.LastBenchElevation = GetStringValue(values[14 + locationDataArrayIndexCorrection]);
                    location.BenchHeight = GetStringValue(values[15 + locationDataArrayIndexCorrection]);
                    // Each cell is tried first as a serialized geometry source and then as a file
                    // name with ".str" or ".dtm" repaired.
                    location.StringGeometrySource = FixGeometrySourceOrFilename((string)schedule.WorkingDirectory, values[16 + locationDataArrayIndexCorrection], ".str");
                    location.SolidsGeometrySource = FixGeometrySourceOrFilename((string)schedule.WorkingDirectory, values[17 + locationDataArrayIndexCorrection], ".dtm");
                    location.GroupRange = GetStringValue(values[18 + locationDataArrayIndexCorrection]);

                    // Partial Percentages
                    location.UsePartialPercentages = GetBooleanValue(values[19 + locationDataArrayIndexCorrection], false);
                    // The flag stays on only when the partial-constraint type parses. If it does
                    // not, the flag is turned off and PartialConstraint keeps its old value.
                    if (location.UsePartialPercentages)
                    {
                        var pct = GetLocationDefinitionPartialConstraintTypeValue(values[20 + locationDataArrayIndexCorrection]);
                        if (pct.HasValue)
                        {
                            location.PartialConstraint = pct.Value;
                            location.UsePartialPercentages = true;
                        }
                        else
                        {
                            location.UsePartialPercentages = false;
                        }
                    }

                    // Precision is read whether or not partial percentages are in use, and
                    // defaults to 1 when the cell is empty.
                    location.PartialPrecision = GetIntValue(values[21 + locationDataArrayIndexCorrection], 1);

                    // Constraints are rebuilt from six 8-column slots. A slot whose kind is empty
                    // or unknown yields null and is skipped, so later constraints move up.
                    // Example: with correction 1, slot 2 covers indices 39 to 46.
                    location.Constraints.Clear();

                    for (int i = 0; i < 6; i++)
                    {
                        object[] constraintValues = new object[8];
                        Array.Copy(values, 22 + locationDataArrayIndexCorrection + (8 * i), constraintValues, 0, 8);

                        LocationConstraint c = ReadConstraint(schedule, constraintValues);

                        if (c != null)
                        {
                            location.Constraints.Add(new ConstraintReference(c));
                        }
                    }
                    // Comments follow the sixth slot: 22 + 6 × 8 = 70, plus the correction.
                    location.Comments = GetStringValue(values[70 + locationDataArrayIndexCorrection]);

                    // New locations join the schedule only here, after every column has been
                    // applied, and start at the default canvas position.
                    if (isNew)
                    {
                        location.CanvasLocation = LocationDefinition.DefaultLocation;
                        schedule.Locations.Add(location);
                    }

                    // Existing locations are recorded too, which keeps them out of the caller's
                    // deletion pass.
                    locationsReadIn.Add(location);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends the extension only when the name lacks it, the name as given does not exist
        /// under basePath, and the extended name does. Example: "pit" with ".str" becomes "pit.str"
        /// if only pit.str exists; otherwise "pit" is returned unchanged.
        /// </summary>
        private string FixForExistingFilename(string basePath, string filename, string @extension)
        {
            if (!filename.EndsWith(@extension, StringComparison.OrdinalIgnoreCase) &&
                !File.Exists(FileTools.GetAbsolutePath(basePath, filename)) &&
                File.Exists(FileTools.GetAbsolutePath(basePath, filename + @extension))) 
            {
                return filename + @extension;
            }
            return filename;
        }

        /// <summary>
        /// Prefers the cell read as a serialized geometry source. If that gives null or a source
        /// that does not exist, it retries with the cell as a file name passed through
        /// FixForExistingFilename. The result can still be null or missing.
        /// </summary>
        private IGeometrySource FixGeometrySourceOrFilename(string basePath, object cellValue, string @extension)
        {
            var excelString = GetStringValue(cellValue);
            IGeometrySource gs = GeometrySourceFactory.FromSerialized(basePath, excelString);
            if (gs == null || !gs.Exists())
            {
                gs = GeometrySourceFactory.FromSerialized( basePath, FixForExistingFilename(basePath, (string)GetFilenameValue(cellValue), @extension));
            }
            return gs;
        }
        #endregion

        #region Private - Exporting Locations

        /// <summary>
        /// Produces a legacy row by running the current writer into a 72-entry buffer with
        /// legacyExport set, then packing that buffer into the 67-entry legacy order, which is the
        /// reverse of ReadLocation_5_0.
        /// </summary>
        bool WriteLocation_5_0(ScheduleDefinition schedule, LocationDefinition location, object[] values)
        {
            object[] data = new object[72];

            bool didExport = WriteLocation_7_1(schedule, location, data, true);

            if (didExport)
            {
                // Index 5 holds the location-type text. Anything other than "fill", compared
                // without regard to case, is written as "mining".
                string output = (data[5] ?? string.Empty).ToString();

                if (!string.Equals("fill", output, StringComparison.InvariantCultureIgnoreCase))
                {
                    data[5] = "mining";
                }

                Array.Copy(data, 0, values, 0, 2);      // Active and Name
                Array.Copy(data, 5, values, 2, 12);     // Collection through Comments
                // data[20..71] lands in values[15..66], so Comments ends up last. Index 14 stays
                // free for the single geometry column set below.
                Array.Copy(data, 20, values, 15, data.Length - 20);     // The 4 Geological through BlockConstraints3

                // In the legacy export, fields in location treated as strings will have the GeometrySourceFactory prefix stripped
                string stringGeomSource;
                // The legacy row has one geometry column. It holds the solids source for Dipping
                // and Slicing and the string source otherwise, which is the same split that
                // ReadLocation_5_0 applies on import.
                if (location.MiningMethod == LocationDefinition.MiningMethods.Dipping ||
                    location.MiningMethod == LocationDefinition.MiningMethods.Slicing)
                {
                    stringGeomSource = GetGeomertrySourceFinalAddress(location.SolidsGeometrySource);
                }
                else
                {
                    stringGeomSource = GetGeomertrySourceFinalAddress(location.StringGeometrySource);
                    // For StringTargets start positions with no string geometry, the
                    // start-position file fills the column instead.
                    if (location.StartPosition == LocationDefinition.StartPositionType.StringTargets && String.IsNullOrEmpty(stringGeomSource))
                    {
                        stringGeomSource = (string)location.StartPositionFile;
                    }
                }
                
                values[14] = stringGeomSource;
            }

            return didExport;
        }

        /// <summary>
        /// Fills the 72-column current row. Cells it skips keep whatever the caller's array held.
        /// It always returns true.
        /// </summary>
        bool WriteLocation_7_1(ScheduleDefinition schedule, LocationDefinition location, object[] values, bool legacyExport = false)
        {
            values[0] = SetBooleanValue(location.Active);
            values[1] = SetStringValue(location.Name);
            values[2] = SetStringValue(location.Collection != null ? location.Collection.Name : string.Empty);
            // legacyExport writes the plain final address of a geometry source; otherwise the
            // serialized form is written, which FixGeometrySourceOrFilename reads first on import.
            values[3] = legacyExport ? GetGeomertrySourceFinalAddress(location.GeometrySource) : SetGeometrySourceValue(location.GeometrySource);
            values[4] = SetStringValue(location.DTMObject);
            values[5] = SetLocationDefinitionLocationTypesValue(location);
            // Index 6 is always true. ReadLocation_7_1 does not read index 6 from a 72-entry row.
            values[6] = SetBooleanValue(true); // true
            if (location.GeologicalSource != null)
            {
                values[7] = SetStringValue(location.GeologicalSource.Name);
            }
            values[8] = SetLocationDefinitionMiningMethodsValue(location.MiningMethod);
            values[9] = SetLocationDefinitionDirectionsValue(location.Direction, location.DirectionNumber, location.DirectionDField);
            // For the three group directions listed here, index 10 is left unwritten.
            if (location.Direction != LocationDefinition.Directions.GroupNorthAscending &&
                location.Direction != LocationDefinition.Directions.GroupNorthDescending &&
                location.Direction != LocationDefinition.Directions.GroupSouthAscending)
            {
                values[10] = SetBooleanValue(location.ConsolidateBlocksConsideringMiningDirection);
            }
            values[11] = SetDecimalValue(location.BlockSizeY);
            values[12] = SetDecimalValue(location.BlockSizeX);
            values[13] = SetLocationDefinitionBenchElevationsValue(location.BenchElevation);
            values[14] = SetStringValue(location.FirstBenchElevation);
            values[15] = SetStringValue(location.LastBenchElevation);
            values[16] = SetStringValue(location.BenchHeight);
            var stringGeomSource = legacyExport ? GetGeomertrySourceFinalAddress(location.StringGeometrySource) : SetGeometrySourceValue(location.StringGeometrySource);
            // When string geometry is empty and the start position uses string targets, the
            // start-position file is exported in its place.
            if (location.StartPosition == LocationDefinition.StartPositionType.StringTargets && String.IsNullOrEmpty(stringGeomSource))
            {
                stringGeomSource = (string)location.StartPositionFile;
            }
            values[17] = stringGeomSource;      
            values[18] = legacyExport ? GetGeomertrySourceFinalAddress(location.SolidsGeometrySource) : SetGeometrySourceValue(location.SolidsGeometrySource);
            values[19] = SetStringValue(location.GroupRange);

            values[20] = SetBooleanValue(location.UsePartialPercentages);
            // Indices 21 and 22 are written only when partial percentages are on. On import, an
            // empty precision cell falls back to 1.
            if (location.UsePartialPercentages)
            {
                if (LocationHelper.HasCompatiblePartialConstraintValue(location))
                {
                    values[21] = SetLocationDefinitionPartialConstraintTypeValue(location.PartialConstraint);
                }
                else
                {
                    // A blank type is written when LocationHelper rejects the current value. On
                    // import, a blank type turns UsePartialPercentages off.
                    values[21] = string.Empty;
                }
                values[22] = SetIntValue(location.PartialPrecision);
            }

            // At most six constraints are written, in 8-column slots starting at 23. Slot 5 ends
            // at 70, which leaves 71 for comments. Constraints beyond the sixth are not exported.
            for (int i = 0; i < Math.Min(6, location.Constraints.Count); i++)
            {
                object[] constraintValues = new object[8];
                WriteConstraint(location.Constraints[i].Constraint, constraintValues, legacyExport);
                Array.Copy(constraintValues, 0, values, 23 + (8 * i), 8);
            }

            values[71] = SetStringValue(location.Comments);

            return true;
        }

        /// <summary>
        /// Builds a constraint from one 8-column slot. Column 2 names its kind, and the
        /// kind-specific reader interprets columns 0 and 3 to 7.
        /// </summary>
        LocationConstraint ReadConstraint(ScheduleDefinition schedule, object[] values)
        {
            var innerOrOuter = GetStringValue(values[2]);

            // Upper-casing lets "dtm" or "Dtm" match. An empty or unknown kind returns null, and
            // ReadLocation_7_1 drops that slot.
            switch (innerOrOuter.ToUpper())
            {
                case "CONSTRAINT":
                    return ReadConstraintConstraint(schedule, values);

                case "BLOCK":
                    return ReadBlockConstraint(schedule, values);

                case "DTM":
                    return ReadDTMConstraint(schedule, values);

                case "3DM":
                    return Read3DMConstraint(schedule, values);

                case "STRING":
                    return ReadStringConstraint(schedule, values);

                case "GRID":
                    return ReadGridConstraint(schedule, values);

                case "X PLANE":
                    return ReadXPlaneConstraint(schedule, values);

                case "Y PLANE":
                    return ReadYPlaneConstraint(schedule, values);

                case "Z PLANE":
                    return ReadZPlaneConstraint(schedule, values);

                case "PLANE":
                    return ReadPlaneConstraint(schedule, values);

                default:
                    return null;
            }
        }
        /// <summary>
        /// Column 3 holds the attribute name, column 1 the operator and column 4 the value. Column
        /// 0 defaults to true.
        /// </summary>
        LocationConstraint ReadBlockConstraint(ScheduleDefinition schedule, object[] values)
        {
            BlockConstraint c = new BlockConstraint();

            c.AttributeName = GetStringValue(values[3]);

            // <, =, !=, <>, >=, <=, >
            bool above = GetBooleanValue(values[0], true);

            // When column 0 reads false, the operator is inverted. Example: "<" with false becomes
            // GreaterOrEqual, and "=" becomes NotEqual.
            switch (GetStringValue(values[1]).Trim())
            {
                case "<":
                    c.Operator = above ? BlockConstraint.Operators.Less : BlockConstraint.Operators.GreaterOrEqual;
                    break;

                case "=":
                    c.Operator = above ? BlockConstraint.Operators.Equal : BlockConstraint.Operators.NotEqual;
                    break;

                case ">":
                    c.Operator = above ? BlockConstraint.Operators.Greater : BlockConstraint.Operators.LessOrEqual;
                    break;

                case ">=":
                    c.Operator = above ? BlockConstraint.Operators.GreaterOrEqual : BlockConstraint.Operators.Less;
                    break;

                case "<=":
                    c.Operator = above ? BlockConstraint.Operators.LessOrEqual : BlockConstraint.Operators.Greater;
                    break;

                case "!=":
                case "<>":
                    c.Operator = above ? BlockConstraint.Operators.NotEqual : BlockConstraint.Operators.Equal;
                    break;

                default:
                    // An unrecognised operator is logged as a warning and replaced with Greater,
                    // whatever the value of column 0.
                    Log(ErrorLevel.Warning, String.Format("Unknown block constraint operator '{0}' - using '>' instead.", (GetStringValue(values[1]))));
                    c.Operator = BlockConstraint.Operators.Greater;
                    break;
            }

            // The value is kept as text.
            c.Value = GetStringValue(values[4]);
            return c; 
        }

        LocationConstraint ReadConstraintConstraint(ScheduleDefinition schedule, object[] values)
        {
            ConstraintFileConstraint c = new ConstraintFileConstraint();

            c.Inside = GetBooleanValue(values[0], true);
            // Column 3 names the constraint file. ".con" is appended when only that file exists.
            c.Filename = (FileReference)FixForExistingFilename((string)schedule.WorkingDirectory, (string)GetFilenameValue(values[3]), ".con");

            return c;
        }

        /// <summary>
        /// Object and trisolation numbers are nullable, so empty cells stay null instead of
        /// becoming zero.
        /// </summary>
        LocationConstraint ReadDTMConstraint(ScheduleDefinition schedule, object[] values)
        {
            DTMConstraint c = new DTMConstraint((string)schedule.WorkingDirectory);

            c.Above = GetBooleanValue(values[0], true);
            c.GeometrySource = FixGeometrySourceOrFilename((string)schedule.WorkingDirectory, values[3], ".dtm");
            c.ObjectNumber = GetNullableIntValue(values[5]);
            c.TrisolationNumber = GetNullableIntValue(values[6]);

            return c;
        }

        /// <summary>
        /// 3DM solids are repaired with the same ".dtm" extension as DTM constraints. Their object
        /// and trisolation columns are read as range strings.
        /// </summary>
        LocationConstraint Read3DMConstraint(ScheduleDefinition schedule, object[] values)
        {
            SolidConstraint c = new SolidConstraint((string)schedule.WorkingDirectory);

            c.Inside = GetBooleanValue(values[0], true);
            c.GeometrySource = FixGeometrySourceOrFilename((string)schedule.WorkingDirectory, values[3], ".dtm");
            c.ObjectRange = GetStringValue(values[5]);
            c.TrisolationRange = GetStringValue(values[6]);

            return c;
        }

        LocationConstraint ReadStringConstraint(ScheduleDefinition schedule, object[] values)
        {
            StringConstraint c = new StringConstraint((string)schedule.WorkingDirectory);

            c.Inside = GetBooleanValue(values[0], true);
            c.GeometrySource = FixGeometrySourceOrFilename((string)schedule.WorkingDirectory, values[3], ".str");
            c.StringRange = GetStringValue(values[5]);
            c.SegmentRange = GetStringValue(values[6]);

            // Only X and Y are matched explicitly. The default label falls through to Z, so an
            // empty or unknown direction becomes Z.
            switch (GetStringValue(values[7]).ToUpper())
            {
                case "X":
                    c.ExtendDirection = StringConstraint.Directions.X;
                    break;

                case "Y":
                    c.ExtendDirection = StringConstraint.Directions.Y;
                    break;

                default:               
                case "Z":
                    c.ExtendDirection = StringConstraint.Directions.Z;
                    break;
            }

            return c;
        }

        LocationConstraint ReadGridConstraint(ScheduleDefinition schedule, object[] values)
        {
            GridConstraint c = new GridConstraint();

            c.Above = GetBooleanValue(values[0], true);
            // Column 3 names the grid file. ".grid" is appended when only that file exists.
            c.Filename = (FileReference)FixForExistingFilename((string)schedule.WorkingDirectory, (string)GetFilenameValue(values[3]), ".grid");

            return c;
        }

        /// <summary>
        /// The X, Y and Z plane readers share one shape: column 0 is the Above flag, defaulting to
        /// true, and column 3 the coordinate, defaulting to 0.
        /// </summary>
        LocationConstraint ReadXPlaneConstraint(ScheduleDefinition schedule, object[] values)
        {
            XPlaneConstraint c = new XPlaneConstraint();

            c.Above = GetBooleanValue(values[0], true);
            c.Value = GetDecimalValue(values[3], 0);

            return c;
        }

        LocationConstraint ReadYPlaneConstraint(ScheduleDefinition schedule, object[] values)
        {
            YPlaneConstraint c = new YPlaneConstraint();

            c.Above = GetBooleanValue(values[0], true);
            c.Value = GetDecimalValue(values[3], 0);

            return c;
        }

        LocationConstraint ReadZPlaneConstraint(ScheduleDefinition schedule, object[] values)
        {
            ZPlaneConstraint c = new ZPlaneConstraint();

            c.Above = GetBooleanValue(values[0], true);
            c.Value = GetDecimalValue(values[3], 0);

            return c;
        }

        /// <summary>
        /// Empty cells give A, B and C the value 1 and D the value 0, read from columns 3 to 6.
        /// </summary>
        LocationConstraint ReadPlaneConstraint(ScheduleDefinition schedule, object[] values)
        {
            PlaneConstraint c = new PlaneConstraint();

            c.Above = GetBooleanValue(values[0], true);
            c.A = GetDecimalValue(values[3], 1);
            c.B = GetDecimalValue(values[4], 1);
            c.C = GetDecimalValue(values[5], 1);
            c.D = GetDecimalValue(values[6], 0);

            return c;
        }

        /// <summary>
        /// Sends the constraint to the writer for its runtime type, testing types in the order
        /// shown. A type that matches none of them leaves the slot as it was. Only the
        /// geometry-based writers receive legacyExport.
        /// </summary>
        void WriteConstraint(LocationConstraint c, object[] values, bool legacyExport)
        {
            if (c is ConstraintFileConstraint)
            {
                WriteConstraint((ConstraintFileConstraint)c, values);
            }
            else if (c is DTMConstraint)
            {
                WriteConstraint((DTMConstraint)c, values, legacyExport);
            }
            else if (c is SolidConstraint)
            {
                WriteConstraint((SolidConstraint)c, values, legacyExport);
            }
            else if (c is StringConstraint)
            {
                WriteConstraint((StringConstraint)c, values, legacyExport);
            }
            else if (c is BlockConstraint)
            {
                WriteConstraint((BlockConstraint)c, values);
            }
            else if (c is PlaneConstraint)
            {
                WriteConstraint((PlaneConstraint)c, values);
            }
            else if (c is GridConstraint)
            {
                WriteConstraint((GridConstraint)c, values);
            }
            else if (c is XPlaneConstraint)
            {
                WriteConstraint((XPlaneConstraint)c, values);
            }
            else if (c is YPlaneConstraint)
            {
                WriteConstraint((YPlaneConstraint)c, values);
            }
            else if (c is ZPlaneConstraint)
            {
                WriteConstraint((ZPlaneConstraint)c, values);
            }
        }

        /// <summary>
        /// Column 0 holds "NOT" when the constraint is negated and is empty otherwise. Column 1
        /// holds the relation word and column 2 the kind keyword that ReadConstraint switches on.
        /// </summary>
        void WriteConstraint(ConstraintFileConstraint c, object[] values)
        {
            values[0] = SetStringValue(c.Inside ? "" : "NOT");
            values[1] = SetStringValue("INSIDE");
            values[2] = SetStringValue("CONSTRAINT");
            values[3] = SetFilenameValue(c.Filename);
        }

        /// <summary>
        /// DTM constraints use the relation word "ABOVE" and take column 0 from Above rather than
        /// Inside.
        /// </summary>
        void WriteConstraint(DTMConstraint c, object[] values, bool legacyExport)
        {
            values[0] = SetStringValue(c.Above ? "" : "NOT");
            values[1] = SetStringValue("ABOVE");
            values[2] = SetStringValue("DTM");
            values[3] = legacyExport ? GetGeomertrySourceFinalAddress(c.GeometrySource) : SetGeometrySourceValue(c.GeometrySource);
            // Columns 4 and 7 are left unwritten for DTM and 3DM constraints. Only Block and
            // String read from them.
            values[5] = SetIntValue(c.ObjectNumber);
            values[6] = SetIntValue(c.TrisolationNumber);
        }

        /// <summary>
        /// The "3DM" keyword routes this slot back to Read3DMConstraint, which reads columns 5 and
        /// 6 as range strings.
        /// </summary>
        void WriteConstraint(SolidConstraint c, object[] values, bool legacyExport)
        {
            values[0] = SetStringValue(c.Inside ? "" : "NOT");
            values[1] = SetStringValue("INSIDE");
            values[2] = SetStringValue("3DM");
            values[3] = legacyExport ? GetGeomertrySourceFinalAddress(c.GeometrySource) : SetGeometrySourceValue(c.GeometrySource);
            values[5] = SetStringValue(c.ObjectRange);
            values[6] = SetStringValue(c.TrisolationRange);
        }

        void WriteConstraint(StringConstraint c, object[] values, bool legacyExport)
        {
            values[0] = SetStringValue(c.Inside ? "" : "NOT");
            values[1] = SetStringValue("INSIDE");
            values[2] = SetStringValue("STRING");
            values[3] = legacyExport ? GetGeomertrySourceFinalAddress(c.GeometrySource) : SetGeometrySourceValue(c.GeometrySource);
            values[5] = SetStringValue(c.StringRange);
            values[6] = SetStringValue(c.SegmentRange);
            // The enum name X, Y or Z is written, and ReadStringConstraint matches it again after
            // upper-casing.
            values[7] = SetStringValue(c.ExtendDirection.ToString());
        }

        #endregion
    }
}
