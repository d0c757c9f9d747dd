/*
 * A polyhedron held as an array of polygon facets, empty by default. The public constructor
 * replaces that default with the given array reference as is.
 */
using System;

namespace MineSched.Results.Types.SpatialTypes
{
    [System.Serializable]
    public class Polyhedron
    {
        internal Polygon[] facets = new Polygon[0];
        public Polyhedron(Polygon[] facets)
        {
            this.facets = facets;
        }
        internal Polyhedron() { }
        public Polygon[] Facets => facets;
    }
}
