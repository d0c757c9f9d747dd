/*
 * Tells whether any material movement rule touches a holder, either as a destination of the same
 * name or through a source wildcard that accepts it.
 */
using MineSched.Model;
using System.Linq;

namespace MineSched.UI.Canvas2D
{
    internal static class LocationsCanvasExtensions
    {
        public static bool MaterialMovementExists(this ScheduleDefinition schedule, IMaterialHolder holder)
        {
            return schedule.MaterialMovementRules.Any(r => (r.DestinationLocation != null && r.DestinationLocation.Name == holder.Name) || (r.SourceLocationWildcard != null && r.SourceLocationWildcard.AcceptItem(holder)));
        }
    }
}
