/*
 * Looks up a description text for a named polygon of a production location, selected by dfield.
 */
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.PublishResults.CustomReports
{
    public interface IPolygonDescriptionProvider
    {
        string GetPolygonDescription(ProductionLocation location, string polygonName, string dfield);
    }
}
