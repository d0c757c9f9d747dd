namespace MineSched.Model.Haulage
{
    /// <summary>
    /// The truck speed from a distance along one line of a route on.
    /// </summary>
    public class HaulRouteVelocity
    {
        public HaulLine HaulLine { get; set; }

        /// <summary>The distance along <see cref="HaulLine"/>.</summary>
        public double Distance { get; set; }

        /// <summary>The distance from the start of the route.</summary>
        public double TotalDistance { get; set; }

        public double Velocity { get; set; }
    }
}
