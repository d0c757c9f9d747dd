/*
 * Represents a sub-location that has only a name and a resolved location. Every material quantity
 * it reports is zero, and it has no text field data. The location is looked up from the results
 * mining location on each read of Location, using the string file cache passed in at construction.
 */
using System;
using System.Collections.Generic;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.GanttChartConverter.ResultsImpl.Utilities;
using MineSched.GanttChartConverter.Schedule;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes
{
    public class SubLocationWithOutBlockSubset : SubLocation
    {
        readonly string name;
        readonly GanttChartStringFileCache stringFileCache;
        public SubLocationWithOutBlockSubset(IScheduleResultsReader reader, MiningLocation resultsMiningLocation, GanttChartStringFileCache stringFileCache, string name)
            : base(reader, resultsMiningLocation)
        {
            this.name = name;
            this.stringFileCache = stringFileCache;
        }

        public override ILocation Location
        {
            // The lookup is called on every access rather than cached, so each read repeats the
            // resolution with the same reader, mining location and cache.
            get { return Schedule.GetLocationFromResultsMiningLocation(Reader, ResultsMiningLocation, stringFileCache); }
        }

        public override string Name
        {
            get { return name; }
        }
        public override double GetQuantityRemoved(IMaterialMeasure measure, IEnumerable<IMaterialClass> materialClasses)
        {
            // Returns zero for any measure and any set of classes, so this sub-location adds
            // nothing when quantities are summed.
            return 0;
        }
        public override double GetQuantityAdded(IMaterialMeasure measure, IEnumerable<IMaterialClass> materialClasses)
        {
            return 0;
        }

        public override bool HasTextFieldData(string fieldName)
        {
            // Reports no field for any name, which matches GetTextFieldData returning an empty
            // string.
            return false;
        }

        public override string GetTextFieldData(string fieldName)
        {
            return String.Empty;
        }
    }
}
