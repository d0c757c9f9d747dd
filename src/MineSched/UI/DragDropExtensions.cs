/*
 * Extension methods that pull scheduling resources out of drag-and-drop data, returning null
 * whenever the data is null or holds none of the expected types.
 */
using MineSched.Model.Activities;
using MineSched.Model;
using System.Windows.Forms;

namespace MineSched.UI
{
    public static class DragDropExtensions
    {

        public static MiningResource GetMiningResourceData(this IDataObject data)
        {
            MiningResource miningResource = null;

            if (data != null)
            {
                // Formats are tested in a fixed order and only the first one present is read, so
                // data carrying both a ProductionResource and a DevelopmentResource yields the
                // production one.
                if (data.GetDataPresent(typeof(ProductionResource)))
                {
                    // The as cast gives null rather than throwing if the stored object is not a
                    // MiningResource.
                    miningResource = data.GetData(typeof(ProductionResource)) as MiningResource;
                }
                else if (data.GetDataPresent(typeof(UndergroundProductionResource)))
                {
                    miningResource = data.GetData(typeof(UndergroundProductionResource)) as MiningResource;
                }
                else if (data.GetDataPresent(typeof(DevelopmentResource)))
                {
                    miningResource = data.GetData(typeof(DevelopmentResource)) as MiningResource;
                }
            }
            return miningResource;
        }

        public static ActivityResource GetActivityResourceData(this IDataObject data)
        {
            ActivityResource activityResource = null;

            if (data != null)
            {
                if (data.GetDataPresent(typeof(ActivityResource)))
                {
                    activityResource = data.GetData(typeof(ActivityResource)) as ActivityResource;
                }   
            }
            return activityResource;
        }

    }
}
