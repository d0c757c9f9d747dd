/*
 * Specialises the shared resource list for activity scenarios. It binds to the current schedule's
 * activity-setup resources, chooses each resource's image, and wraps bulk changes to that list in
 * its update block.
 */
using System;
using System.ComponentModel;
using MineSched.Model;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.Model.Activities;

namespace MineSched.UI.SetupSchedule.Activities
{	
	/// <summary>
	/// This displays the list of resources for and activity scenario.
	/// </summary>
	public class ActivityResourceList : ResourceList
	{
        private readonly ActivityResourceImageCache resourceImages = new ActivityResourceImageCache();

        protected override System.ComponentModel.IBindingList ResourceBindingList
        {
            get { return CurrentSchedule.ActivitySetup.Resources; }
        }

        protected override System.Drawing.Image GetResourceImage(Resource resource)
        {
            // A resource's custom image takes priority. Otherwise its image is fetched from the
            // cache by the resource's image color.
            return resource.UseCustomImage ? resource.Image : resourceImages[resource.ImageColor];
        }

        protected override IDisposable ResourceUpdateBlock()
        {
            return CurrentSchedule.ActivitySetup.Resources.UpdateBlock(false);
        }
    }
}
