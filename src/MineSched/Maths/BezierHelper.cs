/*
 * Samples a cubic Bezier curve from exactly four control points, starting at the first point and
 * ending at the last; null or any other count gives an empty array.
 */
using System;
using System.Collections.Generic;

namespace MineSched.Maths
{
	public class BezierHelper
	{
		public static Vector3[] GetPoints(int numberOfPoints, params Vector3[] controlPoints)
		{
			if (controlPoints != null && controlPoints.Length == 4)
			{
				numberOfPoints = Math.Max(2, numberOfPoints);
				var points = new List<Vector3>();
				var p0 = controlPoints[0];
				var p1 = controlPoints[1];
				var p2 = controlPoints[2];
				var p3 = controlPoints[3];
				points.Add(controlPoints[0]);
				// Requesting 3 points gives delta 0.5, so the result is p0, the curve at t=0.5,
				// and p3.
				var delta = 1.0 / (numberOfPoints - 1);
				for (var t = delta; t < 1; t += delta)
				{
					points.Add((1 - t) * (1 - t) * (1 - t) * p0 + 3 * (1 - t) * (1 - t) * t * p1 + 3 * (1 - t) * t * t * p2 + t * t * t * p3);
				}
				points.Add(controlPoints[3]);
				return points.ToArray();

			}
			return new Vector3[0];
		}
	}
}
