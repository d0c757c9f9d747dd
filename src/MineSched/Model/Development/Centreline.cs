/*
 * Holds a polyline of points with an identifier pair that is packed into one newline-joined
 * string, which the ID and SubID getters split apart again.
 */
using System;
using MineSched.Maths;

namespace MineSched.Model.Development
{
	public struct Centreline
	{
		readonly int? _gemsIndexPk;
		readonly string id;
		readonly Vector3[ ] points;

		public Centreline( Vector3[ ] points )
		{
			this.id = string.Empty;
			this.points = points;
			this._gemsIndexPk = null;
		}

		public Centreline( string id, string subid, Vector3[ ] points, int? gemsIndexPk )
		{
			// Packing id "A" and subid "B" as "A\nB" and interning it shares one string per pair;
			// ID later returns "A" and SubID "B".
			this.id = string.Intern( string.Format( "{0}\n{1}", id, subid ) );
			this.points = points;
			this._gemsIndexPk = gemsIndexPk;
		}

		public Centreline( string id, string subid, Vector3[ ] points )
			: this( id, subid, points, null )
		{
		}

		public int Length { get { return Points.Length; } }

		public Vector3 this[ int index ]
		{
			get { return points[ index ]; }
		}

		public string ID
		{
			get { return id.Split( new char[ ] { '\n' } )[ 0 ]; }
		}

		public string SubID
		{
			// The points-only constructor leaves id empty, so SubID returns empty there instead of
			// indexing a second part that Split would not produce.
			get { return !string.IsNullOrEmpty( id ) ? id.Split( new char[ ] { '\n' } )[ 1 ] : string.Empty; }
		}

		public Vector3[ ] Points
		{
			get { return points; }
		}

		public int? GemsIndexPk
		{
			get { return _gemsIndexPk; }
		}
	}
}
