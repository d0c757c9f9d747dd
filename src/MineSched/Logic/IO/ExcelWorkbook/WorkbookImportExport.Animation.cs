/*
 * Converts schedule values and animation settings between the schedule model and Excel worksheet
 * cells. Static Set* helpers turn nullable dates, times, booleans, doubles and event lists into
 * cell text. Each worksheet-level read method checks the sheet's version and then passes fixed
 * cell ranges to ReadRows, together with a per-row callback that parses one object[] row into the
 * schedule. Each write method stamps a version and passes a collection to WriteRows, with a
 * callback that fills one row array per item. The 5.0 animation sheet holds six side-by-side
 * tables in separate column blocks starting at row 31, and some readers reset existing model state
 * before reading.
 */
namespace MineSched.Logic.IO.ExcelWorkbook
{
    using System;
    using System.Drawing;
    using System.Linq;

    using MineSched.Logic.Properties;
    using MineSched.Model;
    using MineSched.Model.Activities;
    using static MineSched.Model.AdvancedSettings;
    using MineSched.Util;
    using MineSched.Util.Localization;
    using MineSched.Util.MineSchedTasks;
    using MineSched.Util.Shared.Geometry;

    using SpreadsheetGear;


    internal partial class WorkbookImportExport : IDisposable
    {
        /// <summary>
        /// Passes the string through unchanged as the boxed cell value, so a null string stays
        /// null.
        /// </summary>
        internal static object SetStringValue(string p)
        {
            return p;
        }

        /// <summary>
        /// Uses quoted slashes so the separator stays '/' whatever the current culture is, with day
        /// and month zero-padded to two digits. A null date gives an empty string rather than null.
        /// </summary>
        internal static string SetDateValue(DateTime? d)
        {
            if (d.HasValue)
            {
                return string.Format("date {0}", d.Value.ToString("dd'/'MM'/'yyyy"));
            }
            return "";
        }

        /// <summary>
        /// Formats 24-hour time with literal colons, so five past two in the afternoon plus nine
        /// seconds becomes "14:05:09". A null value gives an empty string.
        /// </summary>
        internal static string SetTimeValue(DateTime? t)
        {
            if (t.HasValue)
            {
                return t.Value.ToString("HH':'mm':'ss");
            }
            return "";
        }

        /// <summary>
        /// The DateTime converts implicitly to DateTime?, so the date part is never empty. The time
        /// is appended only when it is not midnight, and seconds appear only when nonzero: 08:30:00
        /// adds " 08:30", 08:30:15 adds " 08:30:15", 09:00:00 adds " 09:00", and 00:00:00 adds
        /// nothing.
        /// </summary>
        internal static string SetDateAndTimeValue(DateTime dateAndTime)
        {
            string result = SetDateValue(dateAndTime);

            if (dateAndTime.Second > 0)
            {
                result = string.Format("{0} {1:00}:{2:00}:{3:00}", result, dateAndTime.Hour, dateAndTime.Minute, dateAndTime.Second);
            }
            else if (dateAndTime.Minute > 0 || dateAndTime.Hour > 0)
            {
                result = string.Format("{0} {1:00}:{2:00}", result, dateAndTime.Hour, dateAndTime.Minute);
            }
            return result;
        }

        /// <summary>
        /// Serialize a list of events to excel
        /// </summary>
        /// <param name="scheduleDefinition">The schedule defintion this object belongs to, this is required for TrackingLocationDefinition's, in DepartureRules.</param>
        /// <param name="eventList">The event list to be turned into an excel cell</param>
        /// <param name="writeInactiveItems">
        /// If false, then don't write out eventList items that refer to inactive items.
        /// If neither event-actions nor the stew have ever referred to inactive items, really no point in exporting out the scenario like that
        /// </param>
        /// <returns>An object that can go in a cell</returns>
        public static object SetDateOrEventValue(ScheduleDefinition scheduleDefinition, EventList eventList, bool writeInactiveItems)
        {
            // A null list gives an empty string. Entries are joined with single spaces, and the
            // space is appended before the entry's type is examined.
            if (eventList != null)
            {
                var result = new System.Text.StringBuilder();

                foreach (SchedulingEvent entry in eventList)
                {
                    if (result.Length > 0)
                    {
                        result.Append(" ");
                    }

                    // Date entries use the shared date-and-time format. Every other event type is
                    // written through its own ToString, after a check on the location it names.
                    switch (entry.Type)
                    {
                        case SchedulingEventType.Date:
                        {
                            result.Append(SetDateAndTimeValue(entry.Date));
                            break;
                        }

                        default:
                        {
                            // An entry is dropped only when its location name resolves to a holder
                            // that is inactive and writeInactiveItems is false. Names that match
                            // no holder are still written.
                            IMaterialHolder holder = scheduleDefinition.GetMaterialHolderByName(entry.LocationName);

                            if ((holder == null) || writeInactiveItems || holder.Active)
                            {
                                result.Append(entry.ToString());
                            }

                            break;
                        }
                    }
                }


                return result.ToString();
            }
            return "";
        }

        /// <summary>
        /// Serialize a list of events to excel
        /// </summary>
        /// <param name="eventList">The event list to be turned into an excel cell</param>
        /// <returns>An object that can go in a cell</returns>
        internal object SetDateOrEventValue(EventList eventList)
        {
            // Uses this instance's ScheduleDefinition and WriteInactiveItems setting for the
            // static overload.
            return SetDateOrEventValue(ScheduleDefinition, eventList, WriteInactiveItems);
        }

        /// <summary>
        /// Booleans are written as the words "yes" and "no", not as Excel booleans.
        /// </summary>
        internal static object SetBooleanValue(bool p)
        {
            if (!p)
            {
                return "no";
            }
            return "yes";
        }

        /// <summary>
        /// A null value gives an empty string. Otherwise the double is formatted with the current
        /// culture, so the decimal separator follows the machine settings.
        /// </summary>
        internal static object SetDoubleValue(double? p)
        {
            if (!p.HasValue)
            {
                return "";
            }
            return string.Format("{0}", p);
        }

        /// <summary>
        /// A zero-length array counts as empty because All is true over no elements. Each cell is
        /// judged through GetStringValue, so what counts as an empty cell is whatever that method
        /// maps to string.Empty.
        /// </summary>
        public static bool IsRowEmpty(object[] values)
        {
            // return true if all cells in the row are empty
            return values.All(o => GetStringValue(o) == string.Empty);
        }

        /// <summary>
        /// Only version 4.1.0 is accepted. Any other version is logged as an error and the sheet is
        /// skipped without throwing, so the rest of the import continues.
        /// </summary>
        private void ReadWorksheet_ms_activity(
            ScheduleDefinition schedule,
            IWorksheet worksheet)
        {
            this.Progress.SubTask = Localizer.Format((() => Resources.ScriptProgress_ImportingWorksheet_Format), "ms_activity");
            WorkbookVersion version = this.GetVersion(worksheet);

            if (version.Equals(4, 1, 0))
            {
                ReadWorksheet_ms_activity_4_1(schedule, worksheet);
            }
            else
            {
                this.Log(ErrorLevel.Error, "Activity sheet is the incorrect version.");
            }
        }

        /// <summary>
        /// The version is stamped before the versioned writer runs, so the sheet is marked 4.1.0
        /// whatever the writer puts in it.
        /// </summary>
        private void WriteWorksheet_ms_activity(
            ScheduleDefinition schedule,
            IWorksheet worksheet)
        {            
            SetVersion(worksheet, new WorkbookVersion(4, 1, 0));
            WriteWorksheet_ms_activity_4_1(schedule, worksheet);
        }

        private void ReadWorksheet_ms_activity_4_1(
            ScheduleDefinition schedule,
            IWorksheet worksheet)
        {
            // Data rows start at row 26 and cover columns B through AG, down to row 1048575.
            ReadRows(schedule, worksheet.Cells["B26:AG1048575"], this.ReadActivity);
        }

        private void WriteWorksheet_ms_activity_4_1(
            ScheduleDefinition schedule,
            IWorksheet worksheet)
        {
        }

        /// <summary>
        /// Any row whose second cell is non-blank aborts the import with NotImplementedException.
        /// Blank rows return false, so a sheet with no activity names reads through without error.
        /// </summary>
        private bool ReadActivity(ScheduleDefinition schedule, object[] values)
        {
            // Reading activities from 4.1 workbooks is no longer supported
            if (GetStringValue(values[1]) != string.Empty)
            {
                throw new NotImplementedException("We no longer support reading in of 5.1 workbooks with activities");            
            }
            
            return false;
        }

        /// <summary>
        /// Only version 5.0.0 is accepted. Other versions are logged as an error and skipped.
        /// </summary>
        private void ReadWorksheet_ms_animation(
            ScheduleDefinition schedule,
            IWorksheet worksheet)
        {
            this.Progress.SubTask = Localizer.Format((() => Resources.ScriptProgress_ImportingWorksheet_Format), "ms_animation");
            WorkbookVersion version = this.GetVersion(worksheet);

            if (version.Equals(5, 0, 0))
            {
                ReadWorksheet_ms_animation_5_0(schedule, worksheet);
            }
            else
            {
                this.Log(ErrorLevel.Error, "Animation sheet is the incorrect version.");
            }
        }

        private void WriteWorksheet_ms_animation(
            ScheduleDefinition schedule,
            IWorksheet worksheet)
        {
            SetVersion(worksheet, new WorkbookVersion(5, 0, 0));
            WriteWorksheet_ms_animation_5_0(schedule, worksheet);
        }

        /// <summary>
        /// Every stockpile's animation is switched off first, so only stockpiles named in the
        /// stockpile table below end up with animation options read from the sheet. Activity and
        /// resource animation definitions are appended by their readers and are not cleared here.
        /// </summary>
        private void ReadWorksheet_ms_animation_5_0(
            ScheduleDefinition schedule,
            IWorksheet worksheet)
        {
            foreach (StockpileDefinition stockpile in schedule.Stockpiles)
            {
                stockpile.AnimationOptions.Active = false;
            }

            // The six tables share rows from 31 downward and are read independently: end-of-face
            // B–E, activity G–V, stockpile X–AG, resource AI–AV, period colours AX–AY and material
            // class colours BA–BB. The writer uses the same blocks.
            ReadRows(schedule, worksheet.Cells["B31:E1048575"], this.ReadEOFAnimation);

            ReadRows(schedule, worksheet.Cells["G31:V1048575"], this.ReadActivityAnimation);

            ReadRows(schedule, worksheet.Cells["X31:AG1048575"], this.ReadStockpileAnimation);

            ReadRows(schedule, worksheet.Cells["AI31:AV1048575"], this.ReadResourceAnimation);

            ReadRows(schedule, worksheet.Cells["AX31:AY1048575"], this.ReadSchedPeriodColours);

            ReadRows(schedule, worksheet.Cells["BA31:BB1048575"], this.ReadMatClassColours);
        }

        /// <summary>
        /// Finds the sheet and its data range through the default activity-animation sheet info.
        /// Existing definitions are cleared so the sheet replaces them rather than adding to them,
        /// and no version check is made here.
        /// </summary>
        internal void ReadWorksheet_ms_activity_animation_6_0(
            ScheduleDefinition schedule,
            IWorkbook workbook)
        {
            WorksheetInfo sheetInfo = WorkbookInfo.GetDefaultSheetInfo(Category.ActivityAnimation);
            IWorksheet worksheet = sheetInfo.GetSheet(workbook);

            schedule.ActivityAnimationDefinitions.Clear();

            ReadRows(schedule, worksheet.Cells[sheetInfo.DataRange], this.ReadActivityAnimation);            
        }

        /// <summary>
        /// Mirrors the column blocks the 5.0 reader uses. Activity rows come from rules derived per
        /// location by LocationHelper, not from the schedule's own ActivityAnimationDefinitions
        /// list, and they are written with legacyExport set.
        /// </summary>
        private void WriteWorksheet_ms_animation_5_0(
            ScheduleDefinition schedule,
            IWorksheet worksheet)
        {
            this.WriteRows<LocationDefinition>(
                schedule,
                schedule.Locations,
                worksheet.Cells["B31:E1048575"],
                this.WriteEOFAnimation);
  
            this.WriteRows<ActivityAnimationDefinition>(
                schedule,
                Logic.ScheduleDefinitionHelpers.LocationHelper.GetActivityAnimationRulesForLocations(schedule),
                worksheet.Cells["G31:V1048575"],
                            (ScheduleDefinition schedDef, ActivityAnimationDefinition animDef, object[] data) =>
                            {
                                return this.WriteActivityAnimation(schedDef, animDef, data, true);
                            });

            this.WriteRows<StockpileDefinition>(
                schedule,
                schedule.Stockpiles,
                worksheet.Cells["X31:AG1048575"],
                this.WriteStockpileAnimation);

            this.WriteRows<ResourceAnimationDefinition>(
                schedule,
                schedule.ResourceAnimationDefinitions,
                worksheet.Cells["AI31:AV1048575"],
                this.WriteResourceAnimation);

            this.WriteRows<string>(
                schedule,
                schedule.PeriodAnimationColourKeys,
                worksheet.Cells["AX31:AY1048575"],
                this.WriteSchedPeriodColours);

            this.WriteRows<string>(
                schedule,
                schedule.MaterialClassAnimationColourKeys,
                worksheet.Cells["BA31:BB1048575"],
                this.WriteMatClassColours);
        }

        /// <summary>
        /// Stamps version 8.0.0 on the sheet. It writes the schedule's own activity animation list
        /// with legacyExport false, so geometry sources go through SetGeometrySourceValue instead
        /// of the final-address form.
        /// </summary>
        internal void WriteWorksheet_ms_activity_animation_6_0(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo sheetInfo = WorkbookInfo.GetDefaultSheetInfo(Category.ActivityAnimation);
            IWorksheet worksheet = sheetInfo.GetSheet(workbook);
            SetVersion(worksheet, new WorkbookVersion(8, 0, 0));
            IRange dataCells = worksheet.Cells[sheetInfo.DataRange];
            this.WriteRows<ActivityAnimationDefinition>(
                schedule,
                schedule.ActivityAnimationDefinitions,
                dataCells,
                (d, ad, data) =>
                {
                    return this.WriteActivityAnimation(d, ad, data, false);
                });
        }

        /// <summary>
        /// A row is consumed whenever the name cell is filled, even if the row is inactive or no
        /// location matches. Inactive rows change nothing in the model, and only the first matching
        /// LocationDefinition receives the two DTM filenames.
        /// </summary>
        private bool ReadEOFAnimation(ScheduleDefinition schedule, object[] values)
        {                    
            if (GetStringValue(values[1]) != string.Empty)
            {
                bool active = GetBooleanValue(values[0], true);
                string name = GetStringValue(values[1]);

                if (active)
                {
                    // list of locations matching the names from the workbook
                    LocationDefinition loc = schedule.FindLocationsMatching(name).OfType<LocationDefinition>().FirstOrDefault();

                    if (loc != null)
                    {
                        loc.UpperDTMFilename = GetStringValue(values[2]);
                        loc.LowerDTMFilename = GetStringValue(values[3]);
                    }
                    else
                    {
                        this.Log(ErrorLevel.Warning, "Ignoring upper and lower dtm for {0}. No location was found with that name", name);
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Only locations with at least one DTM filename produce a row. Returning false signals
        /// that no row was filled for this location.
        /// </summary>
        private bool WriteEOFAnimation(ScheduleDefinition schedule, LocationDefinition d, object[] values)
        {
            if ((!string.IsNullOrEmpty(d.LowerDTMFilename)) ||
                (!string.IsNullOrEmpty(d.UpperDTMFilename)))
            {
                values[0] = SetBooleanValue(d.Active);
                values[1] = SetStringValue(d.Name);
                values[2] = SetStringValue(d.UpperDTMFilename);
                values[3] = SetStringValue(d.LowerDTMFilename);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The row's key is the location filter in the third cell, not the activity name, so a row
        /// with an activity but a blank location cell is skipped. The activity is resolved by name
        /// and can be null when no activity matches.
        /// </summary>
        private bool ReadActivityAnimation(ScheduleDefinition schedule, object[] values)
        {
            if (GetStringValue(values[2]) != String.Empty)
            {
                ActivityAnimationDefinition anim = new ActivityAnimationDefinition();

                anim.Active = GetBooleanValue(values[0], true);                
                anim.Activity = Logic.ScheduleDefinitionHelpers.ActivityHelper.GetActivityByName(schedule, GetStringValue(values[1]));
                anim.MiningLocationNames = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[2]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.LocationsLookup, true);
                
                // default to line so filters will not return it when mining.
                string styleString = GetStringValue(values[3]).ToLower();
                // Matching is case-insensitive through ToLower, but unlike the mode column below
                // the value is not trimmed, so " solid" with a leading space falls through to
                // Line.
                switch (styleString)
                {
                    case "line":
                        {
                            anim.Style = ActivityAnimationDefinition.DisplayStyle.Line;
                            break;
                        }
                    case "polygon":
                        {
                            anim.Style = ActivityAnimationDefinition.DisplayStyle.Polygon;
                            break;
                        }
                    case "solid":
                        {
                            anim.Style = ActivityAnimationDefinition.DisplayStyle.Solid;
                            break;
                        }
                    default:
                        {
                            anim.Style = ActivityAnimationDefinition.DisplayStyle.Line;
                            break;
                        }
                }

                // The fifth cell is cast straight to string and resolved against the schedule's
                // working directory. A null cell passes the cast, but a non-string cell value such
                // as a number throws InvalidCastException.
                anim.StringGeometrySource = GeometrySourceFactory.FromSerialized(
                    (string)schedule.WorkingDirectory,
                    (string)values[4]);
                anim.StringRange = GetStringValue(values[5]);

                // set animation mode to the animation class
                string displayModeString = GetStringValue(values[6]).Trim().ToLower();
                // A blank cell and any unrecognised word both give Individual, so the explicit ""
                // case selects the same value as the default.
                switch (displayModeString)
                {
                    case "add":
                        {
                            anim.Mode = ActivityAnimationDefinition.DisplayMode.Add;
                            break;
                        }
                    case "individual":
                    case "":
                        {
                            anim.Mode = ActivityAnimationDefinition.DisplayMode.Individual;
                            break;
                        }
                    case "remove":
                        {
                            anim.Mode = ActivityAnimationDefinition.DisplayMode.Remove;
                            break;
                        }
                    default:
                        {
                            anim.Mode = ActivityAnimationDefinition.DisplayMode.Individual;
                            break;
                        }
                }

                // set colour if there is one
                if (anim.Activity != null && anim.Activity.Type != ActivityType.Mining)
                {
                    anim.DisplayColour = GetColorValue(values[7]);
                }

                // set display thickness
                anim.LineThickness = GetDecimalValue(values[8], 1);

                // set transparency
                decimal solidsTransparency = GetDecimalValue(values[9], 0);
                // A blank thickness cell gives 1. The transparency cell holds a fraction that is
                // stored as a percent, so 0.25 becomes 25 and a blank cell becomes 0.
                anim.SolidsTransparencyPercent = 100 * solidsTransparency;

                // set direction
                string directionString = GetStringValue(values[10]).ToLower();
                // Matching is case-insensitive, and a blank or unknown direction gives Down.
                switch (directionString)
                {
                    case "north":
                        {
                            anim.Direction = ActivityAnimationDefinition.DisplayDirection.North;
                            break;
                        }
                    case "south":
                        {
                            anim.Direction = ActivityAnimationDefinition.DisplayDirection.South;
                            break;
                        }
                    case "east":
                        {
                            anim.Direction = ActivityAnimationDefinition.DisplayDirection.East;
                            break;
                        }
                    case "west":
                        {
                            anim.Direction = ActivityAnimationDefinition.DisplayDirection.West;
                            break;
                        }
                    case "up":
                        {
                            anim.Direction = ActivityAnimationDefinition.DisplayDirection.Up;
                            break;
                        }
                    default:
                        {
                            anim.Direction = ActivityAnimationDefinition.DisplayDirection.Down;
                            break;
                        }
                }

                anim.Comments = GetStringValue(values[11]);

                // The definition is appended, so reading the same rows twice without clearing
                // produces duplicate definitions.
                schedule.ActivityAnimationDefinitions.Add(anim);

                return true;
            }
            return false;
        }
        /// <summary>
        /// Rows are treated as mining by comparing the activity name to "mining" ignoring case,
        /// while the colour cell tests Activity.Type. For mining rows the style, mode, thickness
        /// and direction cells are left blank. The method always returns true, so every definition
        /// passed in produces a row.
        /// </summary>
        private bool WriteActivityAnimation(ScheduleDefinition schedule, ActivityAnimationDefinition d, object[] values, bool legacyExport = false)
        {
            values[0] = SetBooleanValue(d.Active);
            string activityName = d.Activity != null ? d.Activity.Name : string.Empty;
            bool miningActivity = activityName.Equals("mining", StringComparison.OrdinalIgnoreCase);
            values[1] = SetStringValue(activityName);
            values[2] = SetStringValue(d.MiningLocationNames.ToString());
            // SetStyleValue and SetDisplayModeValue emit the same lower-case words the reader's
            // switches accept, which lets these cells round-trip.
            values[3] = miningActivity ? string.Empty : SetStyleValue(d.Style);
            // Legacy export writes the geometry source's final address, while the newer sheet
            // writes the full serialized form.
            values[4] = legacyExport ? GetGeomertrySourceFinalAddress(d.StringGeometrySource) : SetGeometrySourceValue(d.StringGeometrySource);
            values[5] = SetStringValue(d.StringRange);
            values[6] = miningActivity ? string.Empty : SetDisplayModeValue(d.Mode);
            values[7] = SetColorValue((d.Activity != null && d.Activity.Type != ActivityType.Mining) ? d.DisplayColour : (Color?)null);

            // note that if the animation is solid, we export this as a polygon with effectively zero thickness
            values[8] = miningActivity ? string.Empty : (d.Style == ActivityAnimationDefinition.DisplayStyle.Line ? SetDecimalValue(d.LineThickness) : 0.01);

            // Line style and mining rows do not share a rule here: line style writes 0, but mining
            // rows are not line style and so write SolidsTransparencyPercent divided by 100. A
            // polygon at 25 percent writes 0.25, which the reader turns back into 25.
            bool lineStyle = !miningActivity && (d.Style == ActivityAnimationDefinition.DisplayStyle.Line);
            values[9] = SetDecimalValue((lineStyle ? 0 : (d.SolidsTransparencyPercent / 100)));

            // Writes the lower-case enum name, so North becomes "north" and matches the reader's
            // case labels.
            values[10] = miningActivity ? string.Empty : SetStringValue(d.Direction.ToString().ToLower());
            values[11] = SetStringValue(d.Comments);
            return true;
        }

        /**
         *  Switch to set the excel string values for the enum
         */
        private string SetDisplayModeValue(ActivityAnimationDefinition.DisplayMode mode)
        {
            // The three words match the reader's cases. Any other value writes an empty string,
            // which the reader maps to Individual.
            switch (mode)
            {
                case ActivityAnimationDefinition.DisplayMode.Add:
                    return "add";
                case ActivityAnimationDefinition.DisplayMode.Individual:
                    return "individual";
                case ActivityAnimationDefinition.DisplayMode.Remove:
                    return "remove";
                default:
                    return "";
            }
        }

        /**
         *  Get the excel string values for the enum
         */
        private string SetStyleValue(ActivityAnimationDefinition.DisplayStyle s)
        {
            // Any value outside the three listed styles writes an empty string, which the reader
            // maps back to Line.
            switch (s)
            {
                case ActivityAnimationDefinition.DisplayStyle.Line:
                    return "line";
                case ActivityAnimationDefinition.DisplayStyle.Polygon:
                    return "polygon";
                case ActivityAnimationDefinition.DisplayStyle.Solid:
                    return "solid";
                default:
                    return "";
            }
        }

        /// <summary>
        /// A row applies only to a stockpile whose name equals the second cell exactly, case
        /// included. Unknown names return false and change nothing, so those stockpiles stay
        /// deactivated from the reset in the 5.0 reader.
        /// </summary>
        private bool ReadStockpileAnimation(ScheduleDefinition schedule, object[] values)
        {
            if (GetStringValue(values[1]) != string.Empty)
            {
                string name = GetStringValue(values[1]);

                // find the first stockpile in the schedule that has the correct name
                StockpileDefinition stock = schedule.Stockpiles.Where(stockpile => stockpile.Name == name).FirstOrDefault();

                if (stock != null)
                {
                    stock.AnimationOptions.Active = GetBooleanValue(values[0], true);

                    string shape = GetStringValue(values[2]);

                    // A blank cell or "cone" gives Cone, and "flat_cone" gives FlatCone, both
                    // compared case-insensitively in the current culture. Any other text is taken
                    // to be a DTM filename.
                    if (shape == string.Empty || shape.Equals("cone", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // leave animation option dtm blank - uses default
                        stock.AnimationOptions.Type = StockpileAnimationOptions.StockpileDisplayType.Cone;
                    }
                    else if (shape.Equals("flat_cone", StringComparison.CurrentCultureIgnoreCase))
                    {
                        stock.AnimationOptions.Type = StockpileAnimationOptions.StockpileDisplayType.FlatCone;
                    }
                    else
                    {
                        stock.AnimationOptions.Type = StockpileAnimationOptions.StockpileDisplayType.UserDTM;
                        stock.AnimationOptions.DTMFileName = GetFilenameValue(values[2]);
                    }

                    // Columns are volume, then the Y, X and Z offsets, then the rescale factor,
                    // which is the same order the writer uses. Blank cells become 0.
                    stock.AnimationOptions.ObjectVolume = GetDecimalValue(values[3], 0);
                    stock.AnimationOptions.ObjectOffsetY = GetDecimalValue(values[4], 0);
                    stock.AnimationOptions.ObjectOffsetX = GetDecimalValue(values[5], 0);
                    stock.AnimationOptions.ObjectOffsetZ = GetDecimalValue(values[6], 0);
                    stock.AnimationOptions.ObjectRescaleFactor = GetDecimalValue(values[7], 0);

                    stock.ImageColor = GetColorValue(values[8]);
                    stock.SetImage(null, false);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Shape names are written capitalised as "Cone" and "Flat_Cone", and the reader accepts
        /// them because it ignores case. A display type outside the three known ones throws. The
        /// colour cell is left untouched when there is no colour, and the tenth cell is always
        /// written blank.
        /// </summary>
        private bool WriteStockpileAnimation(ScheduleDefinition schedule, StockpileDefinition d, object[] values)
        {
            values[0] = SetBooleanValue(d.AnimationOptions.Active);
            values[1] = SetStringValue(d.Name);

            if (d.AnimationOptions.Type == StockpileAnimationOptions.StockpileDisplayType.Cone)
            {
                values[2] = SetStringValue("Cone");
            }
            else if (d.AnimationOptions.Type == StockpileAnimationOptions.StockpileDisplayType.FlatCone)
            {
                values[2] = SetStringValue("Flat_Cone");
            }
            else if (d.AnimationOptions.Type == StockpileAnimationOptions.StockpileDisplayType.UserDTM)
            {
                values[2] = SetFilenameValue(d.AnimationOptions.DTMFileName);
            }
            else
            {
                throw new Exception("Unknown stockpile shape");
            }

            values[3] = SetDecimalValue(d.AnimationOptions.ObjectVolume);
            values[4] = SetDecimalValue(d.AnimationOptions.ObjectOffsetY);
            values[5] = SetDecimalValue(d.AnimationOptions.ObjectOffsetX);
            values[6] = SetDecimalValue(d.AnimationOptions.ObjectOffsetZ);
            values[7] = SetDecimalValue(d.AnimationOptions.ObjectRescaleFactor);

            if (d.ImageColor.HasValue)
            {
                values[8] = SetColorValue(d.ImageColor);
            }

            values[9] = SetStringValue("");

            return true;
        }

        /// <summary>
        /// The key is the resource filter in the second cell. The resource and location wildcards
        /// are resolved against the mining-resource and location lookups respectively.
        /// </summary>
        private bool ReadResourceAnimation(ScheduleDefinition schedule, object[] values)
        {
            if (GetStringValue(values[1]) != string.Empty)
            {
                ResourceAnimationDefinition anim = new ResourceAnimationDefinition();

                anim.Active = GetBooleanValue(values[0], true);
                anim.ResourceName = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[1]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MiningResourcesLookup, true);
                anim.MiningLocationNames = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[2]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.LocationsLookup, true);

                // display type values
                string displayType = GetStringValue(values[3]).ToLower();
                string displayDetails = GetStringValue(values[4]);

                // With type "file", the exact upper-case details SHOVEL, BOGGER or TRUCK select a
                // built-in model, and any other details are kept as a file reference. With "text",
                // blank details give ResourceNameAndLocation. Any other type, blank included,
                // gives Marker.
                switch (displayType)
                {
                    case "file":
                        anim.DataType = ResourceAnimationDefinition.ResourceDataType.File;
                        if (displayDetails == "SHOVEL")
                        {
                            anim.DataType = ResourceAnimationDefinition.ResourceDataType.Shovel;
                        }
                        else if (displayDetails == "BOGGER")
                        {
                            anim.DataType = ResourceAnimationDefinition.ResourceDataType.Bogger;
                        }
                        else if (displayDetails == "TRUCK")
                        {
                            anim.DataType = ResourceAnimationDefinition.ResourceDataType.Truck;
                        }
                        else
                        {
                            anim.DataDetails = displayDetails;
                        }

                        break;
                    case "text":
                        // if the details are blank, then it is a resource name, otherwise it is a string
                        // to display
                        anim.DataType = displayDetails == "" ? ResourceAnimationDefinition.ResourceDataType.ResourceNameAndLocation : ResourceAnimationDefinition.ResourceDataType.Text;
                        anim.DataDetails = displayDetails;
                        break;
                    default:
                        anim.DataType = ResourceAnimationDefinition.ResourceDataType.Marker;
                        anim.DataDetails = displayDetails;
                        break;
                }

                // set display size
                anim.DisplaySize = GetDecimalValue(values[5], 0);
                
                // set display colour, used for all display types, and also for the colouring of
                // the mining resource
                anim.DisplayColour = GetColorValue(values[6]);
                // The colour is also copied onto every mining resource the filter matches. A later
                // row that matches the same resource therefore overrides the colour set by an
                // earlier row.
                foreach (MiningResource mr in FilterHelper.Filter(schedule.MiningResources, anim.ResourceName))
                {
                    mr.ImageColor = GetColorValue(values[6]);
                }

                // set display offsets
                anim.YPosOffset = GetDecimalValue(values[7], 0);
                // Position offsets come in Y, X, Z order in columns 8 to 10, followed by rotations
                // in the same order. This matches the writer, and blank cells become 0.
                anim.XPosOffset = GetDecimalValue(values[8], 0);
                anim.ZPosOffset = GetDecimalValue(values[9], 0);
                anim.YRotOffset = GetDecimalValue(values[10], 0);
                anim.XRotOffset = GetDecimalValue(values[11], 0);
                anim.ZRotOffset = GetDecimalValue(values[12], 0);

                anim.Comments = GetStringValue(values[13]);

                schedule.ResourceAnimationDefinitions.Add(anim);

                return true;
            }
            return false;
        }

        /// <summary>
        /// This reverses the reader's mapping: the built-in models become "file" with an upper-case
        /// keyword, and ResourceNameAndLocation becomes "text" with blank details. A DataType that
        /// matches none of these branches leaves the third and fourth cells as they were.
        /// </summary>
        private bool WriteResourceAnimation(ScheduleDefinition schedule, ResourceAnimationDefinition d, object[] values)
        {
            values[0] = SetBooleanValue(d.Active);
            values[1] = SetWildcardValue(d.ResourceName);
            values[2] = SetWildcardValue(d.MiningLocationNames);

            if (d.DataType == ResourceAnimationDefinition.ResourceDataType.Shovel)
            {
                values[3] = SetStringValue("file");
                values[4] = SetStringValue("SHOVEL");
            }
            else if (d.DataType == ResourceAnimationDefinition.ResourceDataType.Bogger)
            {
                values[3] = SetStringValue("file");
                values[4] = SetStringValue("BOGGER");
            }
            else if (d.DataType == ResourceAnimationDefinition.ResourceDataType.Truck)
            {
                values[3] = SetStringValue("file");
                values[4] = SetStringValue("TRUCK");
            }
            else if (d.DataType == ResourceAnimationDefinition.ResourceDataType.File)
            {
                values[3] = SetStringValue("file");
                values[4] = SetStringValue(d.DataDetails);
            }
            else if (d.DataType == ResourceAnimationDefinition.ResourceDataType.Marker)
            {
                values[3] = SetStringValue("marker");
                values[4] = SetStringValue(d.DataDetails);
            }
            else if (d.DataType == ResourceAnimationDefinition.ResourceDataType.ResourceNameAndLocation)
            {
                values[3] = SetStringValue("text");
                values[4] = SetStringValue("");
            }
            else if (d.DataType == ResourceAnimationDefinition.ResourceDataType.Text)
            {
                values[3] = SetStringValue("text");
                values[4] = SetStringValue(d.DataDetails);
            }

            values[5] = SetDecimalValue(d.DisplaySize);
            values[6] = SetColorValue(d.DisplayColour);
            values[7] = SetDecimalValue(d.YPosOffset);
            values[8] = SetDecimalValue(d.XPosOffset);
            values[9] = SetDecimalValue(d.ZPosOffset);
            values[10] = SetDecimalValue(d.YRotOffset);
            values[11] = SetDecimalValue(d.XRotOffset);
            values[12] = SetDecimalValue(d.ZRotOffset);
            values[13] = SetStringValue(d.Comments);

            return true;
        }

        /// <summary>
        /// Both the key and the colour must be filled. A repeated key overwrites the earlier value
        /// through the indexer.
        /// </summary>
        private bool ReadSchedPeriodColours(ScheduleDefinition schedule, object[] values)
        {
            if (GetStringValue(values[0]) != string.Empty && GetStringValue(values[1]) != string.Empty)
            {
                schedule.PeriodAnimationColours[GetStringValue(values[0])] = GetStringValue(values[1]);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same rules as period colours, applied to the material class colour map.
        /// </summary>
        private bool ReadMatClassColours(ScheduleDefinition schedule, object[] values)
        {
            if (GetStringValue(values[0]) != string.Empty && GetStringValue(values[1]) != string.Empty)
            {
                schedule.MaterialClassAnimationColours[GetStringValue(values[0])] = GetStringValue(values[1]);
                return true;
            }
            return false;
        }
        /// <summary>
        /// The key comes from PeriodAnimationColourKeys, and its value is looked up in
        /// PeriodAnimationColours for each row written.
        /// </summary>
        private bool WriteSchedPeriodColours(ScheduleDefinition schedule, string key, object[] values)
        {
            string value = schedule.PeriodAnimationColours[key];
            values[0] = SetStringValue(key);
            values[1] = SetStringValue(value);
            return true;
        }

        /// <summary>
        /// Material class rows are built the same way, pairing each key from
        /// MaterialClassAnimationColourKeys with its value in MaterialClassAnimationColours.
        /// </summary>
        private bool WriteMatClassColours(ScheduleDefinition schedule, string key, object[] values)
        {
            string value = schedule.MaterialClassAnimationColours[key];
            values[0] = SetStringValue(key);
            values[1] = SetStringValue(value);
            return true;
        }
    }       
}
