/*
 * Converter exception for a geological model that is unknown, or is missing for a location. The
 * location form also records the location's name once, in ErrorInfo's production list for mining
 * locations or in its fill list for temporary storage.
 */
using MineSched.Exceptions;
using MineSched.Model;
using System;

namespace MineSched.Logic.ScheduleEngineConverter
{
    public class UndefinedOrUnknownGeologicalModel : ConverterException
    {
        public UndefinedOrUnknownGeologicalModel(GeologicalModelSource model)
            : base(() => "Unknown geological model: {0}", model.Name)
        {
        }

        public UndefinedOrUnknownGeologicalModel(LocationDefinition location)
            : base(() => "Unknown or undefined geological model for location: {0}", location.Name)
        {
            if (location.LocationType == LocationDefinition.LocationTypes.Mining)
            {
                // The Contains check keeps the name from being listed twice when the error is
                // raised again for the same location.
                if (!ErrorInfo.ProductionLocations.Contains(location.Name))
                    ErrorInfo.ProductionLocations.Add(location.Name);
            }
            else if (location.LocationType == LocationDefinition.LocationTypes.TemporaryStorage)
            {
                if (!ErrorInfo.FillLocations.Contains(location.Name))
                    ErrorInfo.FillLocations.Add(location.Name);
            }
        }
    }
}
