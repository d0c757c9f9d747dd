/*
 * Describes a geological model source that can extract material classes and material qualities.
 * Each extraction has its own enabled flag, and EnabledOperationsChanged signals that these flags
 * may have changed.
 */
using System;

using MineSched.Model;
using MineSched.Util.MineSchedTasks;


namespace MineSched.UI.Production.DataSetup
{
	internal interface IMaterialDataExtractionSource
	{
		GeologicalModelSource Source { get; }
		string SourceName { get; }
		void ExtractMaterialClasses();
		void ExtractMaterialQualities();
		bool IsExtractMaterialClassesEnabled { get; }
		bool IsExtractMaterialQualitiesEnabled { get; }
		event EventHandler EnabledOperationsChanged;
	}
}
