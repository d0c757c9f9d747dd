/*
 * Gives a block subset's elevation as its first block's Z centre; First throws if the subset has
 * no blocks.
 */
using System.Linq;
using MineSched.Logic.Outputs.CreateGeometry.GeometryGeneration;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Logic.Outputs.CreateGeometry
{
	public static class BlockSubsetExtensions
	{
		public static double GetElevation(this BlockSubset subset)
		{
		    var block = subset.Blocks.First();
		    return block.ZCentre;
		}
	}
}
