/*
 * Disposable view model that lists haulage result lines and exports results to a geometry source
 * of a given type, running the export through a task host. It also carries settable GEMS haulage
 * field mappings.
 */
using System;
using System.Collections.Generic;

using MineSched.Logic.Haulage;
using MineSched.Model.GraphicalOutput;
using MineSched.Model.Haulage;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.UI.SetupSchedule.Haulage
{
	public interface IHaulageResultsViewModel : IDisposable
	{
		IList<HaulageResultLine> GetHaulageResultLines();

		/// <summary>
		/// Reports its outcome as a bool, and the target type is passed separately from the target
		/// source.
		/// </summary>
		bool ExportResult(IGeometrySource target, GeometrySourceTypeInfo targetType, ITaskHost taskHost);

		GemsHaulageResultMapping GemsFieldMappings { get; set; }
	}
}
