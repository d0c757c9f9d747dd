/*
 * Pairs a copy of a hauled material with a haul cycle, calls Done on each of the cycle's paths
 * once at construction, and then derives the values it reports from those paths: haul distance,
 * TKM, haul time and a point list with repeats removed. The constructor must run CopyFrom first,
 * because the derived properties read Mass and Route from the copied fields.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Maths;

namespace MineSched.Logic.Haulage
{
    internal class CalculatedHaul : HauledMaterial
    {
        private readonly HaulCycle haulCycle;

        public CalculatedHaul(HauledMaterial src, HaulCycle haulCycle)
        {
            CopyFrom(src);
            this.haulCycle = haulCycle;

            // The bench paths get Done only when both exist; the ramp, combined and complete paths
            // get it with no check.
            if (this.haulCycle.BenchFullPath != null && this.haulCycle.BenchEmptyPath != null)
            {
                this.haulCycle.BenchFullPath.Done();
                this.haulCycle.BenchEmptyPath.Done();
            }
            this.haulCycle.RampFullPath.Done();
            this.haulCycle.RampEmptyPath.Done();
            this.haulCycle.CombinedFullPath.Done();
            this.haulCycle.CombinedRampPath.Done();
            this.haulCycle.CompleteHaulPath.Done();
        }

        /// <summary>
        /// Uses the full combined path only, not the complete round trip.
        /// </summary>
        public double TotalHaulDistance
        {
            get
            {
                return haulCycle.CombinedFullPath.TotalDistance;
            }
        }

        public double TKM
        {
            get
            {
                return TKMCalculator.CalculateTKM(TotalHaulDistance, Mass);
            }
        }

        public HaulCycle HaulCycle
        {
            get { return haulCycle; }
        }

        public TruckDefinition Truck
        {
            get { return Route.TruckDefinition; }
        }

        /// <summary>
        /// With no truck definition on the route this returns zero. Otherwise it returns the
        /// complete path's time plus the truck's start and end delays.
        /// </summary>
        public System.TimeSpan TimeToHaul
        {
            get
            {
                if (Truck != null)
                {
                    return HaulCycle.CompleteHaulPath.TimeToHaul + Truck.DelayAtStartOfHaul + Truck.DelayAtEndOfHaul;
                }
                return System.TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Yields the complete path's points in order and always yields the first one. Each later
        /// point is yielded only if its squared distance from the last yielded point is greater
        /// than zero under the tolerance, so A, A, B yields A, B.
        /// </summary>
        internal IEnumerable<Vector3> GetPoints()
        {
            bool first = true;
            Vector3 lastPoint = default(Vector3);
            foreach (var p in HaulCycle.CompleteHaulPath.GetAllPoints())
            {
                var pos = p.Point;
                if (first || Segment.ZeroToleranceSmidgen.Greater((lastPoint - pos).LengthSquared, 0))
                {
                    first = false;
                    lastPoint = pos;
                    yield return pos;
                }
            }
        }
    }
}
