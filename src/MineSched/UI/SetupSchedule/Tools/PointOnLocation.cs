/*
 * Adapts a LocationDefinition to IPointOnSequenceNode. It holds a settable 3D point and the
 * location as its sequence node. Its distance along always reads 0, and writes to it are ignored.
 */
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;

namespace MineSched.UI.SetupSchedule.Tools
{
    public class PointOnLocation : IPointOnSequenceNode
    {
        private LocationDefinition locationDefinition;
        public PointOnLocation(LocationDefinition locationDefinition)
        {
            this.locationDefinition = locationDefinition;
        }

        #region IPointOnSequenceNode Members

        public Vector3 Point
        {
            get;
            set;
        }

        public ISequenceNode SequenceNode
        {
            get
            {
                return locationDefinition;
            }
            set
            {
                // Assigning a node that is not a LocationDefinition throws InvalidCastException.
                locationDefinition = (LocationDefinition)value;
            }
        }

        public double DistanceAlong
        {
            get
            {
                return 0;
            }
            set
            {
                //can't set
            }
        }

        #endregion
    }
}
