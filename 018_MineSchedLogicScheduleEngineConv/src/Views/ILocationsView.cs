
namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    /// <summary>
    /// Exposes the location data to the engine converter.
    /// </summary>
    interface ILocationsView
    {
        LocationDataView LocationsDefinition { get; }
    }
}
