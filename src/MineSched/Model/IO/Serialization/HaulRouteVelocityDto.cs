/*
 * Plain data record of three doubles: distance, total distance and velocity.
 */
namespace MineSched.Model.IO.Serialization
{
    public class HaulRouteVelocityDto
    {
        public double Distance { get; set; }

        public double TotalDistance { get; set; }

        public double Velocity { get; set; }
    }
}
