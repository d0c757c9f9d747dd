/*
 * Turns one stretch of a heading and its parameter snapshot into a Chunk record. CreateChunk
 * substitutes Profile.Empty for a missing profile and gets the cross-section area from the
 * profile's shape. It multiplies that area by the distance covered to get volume, then scales
 * volume by the snapshot's density to get mass.
 */
using System;
using MineSched.Maths;
using MineSched.Model.Development;
using MineSched.Util;

namespace MineSched.Logic.Development
{
    internal static class ChunkingCreate
    {
        /// <summary>
        /// StringID is null and SegmentID is -1 in every chunk made here. chunkLength is stored as
        /// given and is not recomputed, while volume uses the difference between toDistance and
        /// fromDistance.
        /// </summary>
        public static Chunk CreateChunk(
            Heading heading,
            ParametersSnapshot currentParameters,
            double fromDistance,
            double toDistance,
            string[] extraInfo,
            Vector3 centre,
            double chunkLength,
            PointOnPath[] chunkPoints)
        {
            // A missing profile is replaced by Profile.Empty before area, width and height are
            // read from it.
            var profile = EnsureSafeProfile(currentParameters.Profile);
            var volume = CalculateVolume(fromDistance, toDistance, profile);
            var mass = CalculateMass(volume, currentParameters.Density);
            return new Chunk
                       {
                           Heading = heading,
                           Width = profile != null ? profile.Width : 0,
                           Height = profile != null ? profile.Height : 0,
                           Points = chunkPoints,
                           Centre = centre,
                           StringID = null,
                           SegmentID = -1,
                           StartDistanceAlongHeading = fromDistance,
                           Length = chunkLength,
                           Volume = volume,
                           Mass = mass,
                           GeologicalSource = currentParameters.Model,
                           Profile = profile,
                           ExtraInfo = extraInfo
                       };
        }

        public static Profile EnsureSafeProfile(Profile profile)
        {
            return profile ?? Profile.Empty;
        }

        /// <summary>
        /// Volume is cross-section area times the distance between the two stations. The area comes
        /// from the first branch that applies, in this order: circle, rectangle, triangulation,
        /// outline polygon, else zero.
        /// </summary>
        internal static double CalculateVolume(double fromDistance, double toDistance, Profile profile)
        {
            double areaInDevelopment;

            if (profile != null && profile.Type == ProfileType.Circle)
            {
                // For a circle, Width is the diameter: a width of 4 gives radius 2 and an area of
                // about 12.566, so a run of 10 holds about 125.66.
                double diameter = profile.Width;
                double radius = diameter / 2.0;
                areaInDevelopment = Math.PI * radius * radius;
            }
            else if (profile != null && profile.Type == ProfileType.Rectangle)
            {
                // Rectangle area uses RectangleWidth and RectangleHeight, not Width and Height; 5
                // by 4 gives 20.
                areaInDevelopment = (double)(profile.RectangleWidth * profile.RectangleHeight);
            }
            else if (profile != null &&
                     profile.Triangles != null && profile.TriangulatedPoints != null &&
                     profile.Triangles.Length > 0 && profile.TriangulatedPoints.Length > 0)
            {
                // The area is the sum of each triangle's XY area, with A, B and C indexing into
                // TriangulatedPoints. This branch needs both arrays non-empty.
                areaInDevelopment = 0;
                foreach (var triangle in profile.Triangles)
                {
                    areaInDevelopment += new[]
                                             {
                                                 profile.TriangulatedPoints[triangle.A],
                                                 profile.TriangulatedPoints[triangle.B],
                                                 profile.TriangulatedPoints[triangle.C]
                                             }.PolygonalAreaXY();
                }
            }
            else if (profile != null && profile.Points != null)
            {
                // Without a usable triangulation, the outline Points are measured directly as one
                // polygon in XY.
                areaInDevelopment = profile.Points.PolygonalAreaXY();
            }
            else
            {
                areaInDevelopment = 0;
            }

            // Example: a rectangle area of 20 from distance 10 to 13 gives 3 × 20 = 60. A zero
            // area gives zero volume and so zero mass.
            return (toDistance - fromDistance) * areaInDevelopment;
        }

        /// <summary>
        /// Mass is volume times density. When the snapshot has no density, mass equals volume, so a
        /// volume of 60 stays 60.
        /// </summary>
        private static double CalculateMass(double volume, decimal? density)
        {
            return density.HasValue ? volume * (double)density.Value : volume;
        }
    }
}
