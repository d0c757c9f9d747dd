/*
 * Ties the managed PointHelper to a SADM.GeometryPoint through a handle in _ptr. Data resolves
 * that handle on every access, and the finalizer calls Dispose(false).
 */
using System.Collections.Generic;

namespace SharedGeometryModelWrapper
{
    public partial class PointHelper
    {
        internal unsafe PointHelper(SADM.GeometryPoint point)
        {
            _ptr = SADM.Handles.New<SADM.PointHelper>(point);
        }

        ~PointHelper()
        {
            Dispose(false);
        }

        internal unsafe SADM.GeometryPoint Data
        {
            get { return SADM.Handles.Target<SADM.GeometryPoint>(_ptr); }
        }

        /// <summary>
        /// The point's description fields (D1, D2...), in order.
        /// </summary>
        public List<string> Descriptions
        {
            get { return Data.Descriptions; }
            // Setting stores a copy of the list, and null becomes an empty list, so later changes
            // to the caller's list never reach the point. The getter, by contrast, hands out the
            // point's own list.
            set { Data.Descriptions = value == null ? new List<string>() : new List<string>(value); }
        }
    }
}
