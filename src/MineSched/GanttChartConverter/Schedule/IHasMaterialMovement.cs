/*
 * Reports the quantity of a measure removed from or added to an item, limited to the given
 * material classes.
 */
using System.Collections.Generic;

namespace MineSched.GanttChartConverter.Schedule
{
    public interface IHasMaterialMovement
    {
        double GetQuantityRemoved(IMaterialMeasure measure, IEnumerable<IMaterialClass> materialClasses);
        double GetQuantityAdded(IMaterialMeasure measure, IEnumerable<IMaterialClass> materialClasses);
    }
}
