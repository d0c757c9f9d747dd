/*
 * A drag-and-drop payload that names the toolbox tool being dropped.
 */
using System;

namespace MineSched.UI.SetupSchedule.Activities
{
    class ActivityCreationData
    {
        public ActivitiesToolBox.ToolEnum Type;
    }
}
