/*
 * Holds one quantity of material to haul in a period: its class, mass, volume and length, its
 * source and destination blocks, the chosen route and the candidate routes. CalculatedHaul builds
 * on it by copying every field from an existing instance.
 */
using System.Collections.Generic;
using MineSched.Model.Haulage;

namespace MineSched.Logic.Haulage
{
    internal class HauledMaterial
    {
        private List<HaulRoute> availableRoutes;

        public HauledMaterial()
        {
            availableRoutes = new List<HaulRoute>();
        }

        public Period Period { get; set; }
        public string MaterialClass { get; set; }

        // the amount available
        public double Mass { get; set; }
        public double Volume { get; set; }

        public double Length { get; set; }

        public Block Source { get; set; }
        public Block Destination { get; set; }

        public HaulRoute Route { get; set; }

        /// <summary>
        /// The setter copies the given routes into the list this instance owns, so the list the
        /// getter returns is always the same object. A null value just empties it.
        /// </summary>
        public List<HaulRoute> AvailableRoutes
        {
            get { return availableRoutes; }
            set
            {
                availableRoutes.Clear();
                if (value != null)
                {
                    availableRoutes.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Because the routes go through the AvailableRoutes setter, the copy gets its own list
        /// holding the same routes. All other properties share their references with the source.
        /// </summary>
        internal void CopyFrom(HauledMaterial src)
        {   
            Period = src.Period;
            Mass = src.Mass;
            Volume = src.Volume;
            Length = src.Length;
            Source = src.Source;
            Destination = src.Destination;
            MaterialClass = src.MaterialClass;
            AvailableRoutes = src.AvailableRoutes;
            Route = src.Route;
        }
    }
}
