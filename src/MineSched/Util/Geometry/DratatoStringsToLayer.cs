/*
 * Receives string headers and line segments as an observer and files them into a Layer, grouping
 * segments by their string id. The one OnCompleted and the one OnError satisfy both observer
 * interfaces, and neither does anything.
 */
using System;

namespace MineSched.Util.Geometry
{
    public class DratatoStringsToLayer : IObserver<SegmentReference>, IObserver<StringHeader>
    {
        readonly Layer layer;

        public DratatoStringsToLayer(Layer layer)
        {
            this.layer = layer;
        }

        #region IObserver<SegmentReference> Members

        public void OnCompleted()
        {
            //No-op
        }

        public void OnError(Exception error)
        {
            //No-op
        }

        public void OnNext(SegmentReference value)
        {
            // Add segment to appropriate polyline group
            PolylineGroup group = layer.GetOrCreatePolylineGroup(int.Parse(value.StringId));
            group.Polylines.Add(value.Segment);
        }

        #endregion

        #region IObserver<StringHeader> Members

        public void OnNext(StringHeader value)
        {
            // there can be only one string header per string layer
            layer.Header = value;
        }

        #endregion
    }
}
