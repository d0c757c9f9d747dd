/*
 * Gathers the inputs for one schedule: period layouts, location names and location objects,
 * movement rules, activities and their precedences, model names and model definitions, naming
 * flags, and a slot for results. Name lists sit beside the matching object lists, and nothing here
 * keeps the two in step.
 */
using System.Collections.Generic;
using MineSched.Maths;
using MineSched.Engine.Model.Results;

namespace MineSched.Engine.Model
{
	/// <summary>
	/// A definition of the inputs and start conditions for
	/// a production schedule.
	/// </summary>
	public class ScheduleDefinition
	{
		public string  Name;
		public string Filename;
		public List<PeriodsDefinition> PeriodDefinitions;
		/// <summary>
		/// These name lists, like every list field except PeriodDefinitions, start null and must be
		/// assigned before use.
		/// </summary>
		public List<string> ProductionLocationNames;
		public List<string> FillLocationNames;
		public List<string> ProcessNames;
		public List<string> StockpileNames;
		public List<string> DevelopmentLocationNames;
		public List<string> ManualBlockPrecedenceReferences;
		public  List<string> DuplicatedDevelopmentLocationNames;

		public List<ProductionLocation> ProductionLocations;
		public List<FillLocation> FillLocations;
		public List<Heading> DevelopmentLocations;
		public List<string> LocationLabelNames;
		public List<LocationCollectionDefinition> LocationCollectionDefinitions;
		public List<string> LocationCollectionDefinitionNames;
		public List<MaterialMovementRule> MaterialMovementRules;
		
		public List<Activity> Activities; 
		public List<ActivityPrecedence> ActivityPrecedences;
		/// <summary>
		/// Off by default with zero precision; this precision is decimal, unlike the int
		/// PartialPrecision on block spatial properties.
		/// </summary>
		public bool UseDevelopmentPartialPercentages = false;
		public decimal DevelopmentPartialPercentagesPrecision = 0.0M;

		#region 4dgeoview Models - Dictionaries, definitions, etc. /These are used to define *all* models potentially required in the simulation
		/// <summary>
		/// Model name lists are kept apart from the definition lists below them.
		/// </summary>
		public List<string> BlockModelNames;
		public List<string> GridModelNames;
		public List<string> CsvModelNames;
		public List<string> StringCentroidModelNames;
		public List<string> StringPolygonModelNames;

		public List<CSVModelDefinition> CSVModelDefinitions;
		public List<BlockModelDefinition> BlockModelDefinitions;
		public List<StringCentroidModelDefinition> StringCentroidModelDefinitions;
		public List<StringPolygonModelDefinition> StringPolygonModelDefinitions;
		public List<GridModelDefinition> GridModelDefinitions;

		/// <summary>
		/// All three naming flags default to true.
		/// </summary>
		public bool IsMaterialClassScalePartial = true;
		public bool IsMaterialClassNamingPartialPrefix = true;
		public bool IsAttributeNamingQualityPrefix = true;

		#endregion

		#region Results
		/// <summary>
		/// Written as Results.Results because inside this namespace the bare name Results resolves
		/// to the Results namespace; the field stays null until results are attached.
		/// </summary>
		public Results.Results Results;

		#endregion

		public ScheduleDefinition()
		{
			// Only this list is created here; the other lists are left null.
			PeriodDefinitions = new List<PeriodsDefinition>();
			
		}
	}
}
