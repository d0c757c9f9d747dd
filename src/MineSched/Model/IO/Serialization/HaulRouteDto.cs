/*
 * Plain data container for a haul route that refers to related items by name and keeps velocity
 * data as HaulRouteVelocityDto sequences.
 */
namespace MineSched.Model.IO.Serialization
{
    using System.Collections.Generic;

    public class HaulRouteDto
    {
        public string Name { get; set; }

        public string TruckTypeDefinitionName { get; set; }

        /// <summary>
        /// These are sequences of names, not objects, and each one stays null until it is set.
        /// </summary>
        public IEnumerable<string> FullHaulLineNames { get; set; }

        public IEnumerable<string> EmptyHaulLineNames { get; set; }

        public IEnumerable<string> BenchCollectionNames { get; set; }

        public IEnumerable<HaulRouteVelocityDto> FullVelocities { get; set; }

        public IEnumerable<HaulRouteVelocityDto> EmptyVelocities { get; set; }

        public IEnumerable<HaulRouteVelocityDto> BenchVelocities { get; set; }
    }
}
