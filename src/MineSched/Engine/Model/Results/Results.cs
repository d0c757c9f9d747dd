/*
 * Collects schedule output as six lists, one per result row type.
 */
using MineSched.Maths;
using System.Collections.Generic;

namespace MineSched.Engine.Model.Results
{
	public class Results
	{
		/// <summary>
		/// Every list is created empty, so callers can add rows at once without a null check.
		/// </summary>
		public List<LastBlock> LastBlocks = new List<LastBlock>();
		public List<BlockFractionByResource>BlockFractionsByResource = new List<BlockFractionByResource>();
		public List<MaterialRemovedByBenchAndGroup> MaterialRemovedByBenchAndGroup = new List<MaterialRemovedByBenchAndGroup>();
		public List<MaterialAddedBalanceRemoved>MaterialAddedBalanceRemoved = new List<MaterialAddedBalanceRemoved>();
		public List<ActivityWork> ActivityWork = new List<ActivityWork>();
		public List<ProductionUnits> ProductionUnits = new List<ProductionUnits>();
	}
}
