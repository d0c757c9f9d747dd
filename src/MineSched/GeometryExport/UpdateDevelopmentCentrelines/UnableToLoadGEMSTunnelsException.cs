/*
 * Wraps a GEMS tunnel load failure, keeping the original as the inner exception and exposing the
 * geometry source, which also appears in the message.
 */
using System;
using MineSched.Util.Shared.Geometry;

namespace MineSched.GeometryExport.UpdateDevelopmentCentrelines
{
	public class UnableToLoadGEMSTunnelsException : Exception
	{
		public readonly GemsGeometrySource GeometrySource;
		public UnableToLoadGEMSTunnelsException (Exception inner, GemsGeometrySource source) : base(string.Format("Unable to load GEMS tunnels from geometry source {0}", source), inner)
		{
			GeometrySource = source;
		}
	}
}
