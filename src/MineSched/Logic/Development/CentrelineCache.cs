/*
 * Memoises each heading's centreline with collinear points removed. Each one is computed on first
 * request and the same array is returned afterwards; Dispose empties the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Maths;
using MineSched.Model.Development;

namespace MineSched.Logic.Development
{
	public class CentrelineCache : IDisposable
	{
		readonly Dictionary<Heading, Vector3[]> cache = new Dictionary<Heading, Vector3[]>();

		public Vector3[] GetCleanedCentreline(Heading heading)
		{
			Vector3[] centreline;
			// Callers share the cached array, so writing to it changes later results.
			if (cache.TryGetValue(heading, out centreline))
				return centreline;
			centreline = DistanceHelpers.RemoveCollinearPoints(heading).ToArray();
			cache[heading] = centreline;
			return centreline;
		}

		public void Dispose()
		{
			cache.Clear();
		}
	}
}
