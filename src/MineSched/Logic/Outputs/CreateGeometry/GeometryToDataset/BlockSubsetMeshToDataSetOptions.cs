/*
 * Settings for BlockSubsetMeshToDataSet: the grouping that maps each place to the id naming its
 * string and triobject, the dataset name, and whether trisolations are written, which stays on
 * unless set false.
 */
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGrouping;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;

namespace MineSched.Logic.Outputs.CreateGeometry.GeometryToDataset
{
    public class BlockSubsetMeshToDataSetOptions
    {
        public IPlaceOfWorkGrouping<IBlockSubsetInPeriod> GroupingMethod { get; set; }
        public string DataSetName { get; set; }
        public bool IsTriangulationCreationEnabled { get; set; }

        public BlockSubsetMeshToDataSetOptions(IPlaceOfWorkGrouping<IBlockSubsetInPeriod> groupingMethod, string dataSetName, bool isTriangulationCreationEnabled = true)
        {
            GroupingMethod = groupingMethod;
            DataSetName = dataSetName;
            IsTriangulationCreationEnabled = isTriangulationCreationEnabled;
        }
    }
}
