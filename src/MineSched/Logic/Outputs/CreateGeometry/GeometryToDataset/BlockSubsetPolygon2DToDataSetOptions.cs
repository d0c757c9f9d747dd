/*
 * Settings for BlockSubsetPolygon2DToDataSet: the grouping that maps each place to the id naming
 * its string, and the name of the dataset to write into.
 */
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGrouping;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;

namespace MineSched.Logic.Outputs.CreateGeometry.GeometryToDataset
{
    public class BlockSubsetPolygon2DToDataSetOptions
    {
        public IPlaceOfWorkGrouping<IBlockSubsetInPeriod> GroupingMethod { get; set; }
        public string DataSetName { get; set; }

        public BlockSubsetPolygon2DToDataSetOptions(IPlaceOfWorkGrouping<IBlockSubsetInPeriod> groupingMethod, string dataSetName)
        {
            GroupingMethod = groupingMethod;
            DataSetName = dataSetName;
        }
    }
}
