/*
 * Haulage geometry operations: removing line geometry, making haul line names unique, and zooming
 * to the haul lines.
 */
using System.Collections.Generic;

using MineSched.Logic.Haulage;
using MineSched.Model.Haulage;
using MineSched.Util.Shared.Geometry;

namespace MineSched.UI.SetupSchedule.Haulage
{
	public interface IHaulageGeometryViewModel
	{
		void RemoveLineGeometry(IEnumerable<HaulLine> linesToRemove);
		/// <summary>
		/// ignoredHaulLine defaults to null, so without it every existing line is checked for a
		/// name clash.
		/// </summary>
		string EnsureUniqueName(string name, HaulLine ignoredHaulLine = null);
		void ZoomToHaulLines();
	}
}
