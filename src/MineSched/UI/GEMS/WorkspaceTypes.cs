using System;

namespace MineSched.UI.GEMS
{
	/// <summary>
	/// The set of all supported GEMS workspace types that may be consumed by the core engine.
	/// </summary>
	[Flags]
	public enum WorkspaceTypes
	{
		/// <summary>
		/// All is zero, so a HasFlag test against it is always true and a bitwise test against it
		/// never is; compare with equality instead.
		/// </summary>
		All = 0,
		Point = 1,
		PointArea = 2,
		Polygon = 4,
		Polyline = 8,
		Tin = 16,
		Tunnel = 32,
		BlockModel = 64,
		StringTypes = Polygon | Polyline | Tunnel,
		/// <summary>
		/// Tunnel is left out here, so tunnels are read as strings but never written back.
		/// </summary>
		StringTypesForWriteBack = Polygon | Polyline,
		SolidTypes = Tin,
		/// <summary>
		/// Every type except Point, PointArea and BlockModel, with a value of 4+8+16+32 = 60.
		/// </summary>
		Defaults = Polygon | Polyline | Tin | Tunnel
		
	}
}
