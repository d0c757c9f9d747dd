using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using MineSched.Logic;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Reflection;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.UI.Properties;
using MineSched.UI.DX;

namespace MineSched.UI.Development
{
	/// <summary>
	/// Summary description for ResourcesList.
	/// </summary>
	[ToolboxItem(true)]
	public class ResourcesList : DevelopmentPanel
	{
		private MineSched.UI.Production.ScheduleSetup.Detail.ResourceList resourceList1;
        /// <summary>
        /// The container for the components in the resource list
        /// </summary>
		private System.ComponentModel.IContainer components;

		#region Constructors

		public ResourcesList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region Connect and Disconnect

		protected override void OnConnectScenarioReference()
		{
			// The reference is handed down before the scenario connects so the inner list can show
			// resources as soon as handlers are attached.
			resourceList1.ScenarioReference = ScenarioReference;
		}

		protected override void OnConnectScenario()
		{
			// Handlers are attached on scenario connect and detached on disconnect, so the pairs
			// must stay matched or repeated connects would add and delete resources more than
			// once.
			resourceList1.AddNewResource += resourceList_AddNewResource;
			resourceList1.DeleteSelectedResource += resourceList_DeleteSelectedResource;
		}

		protected override void OnDisconnectScenario()
		{
			resourceList1.AddNewResource -= resourceList_AddNewResource;
			resourceList1.DeleteSelectedResource -= resourceList_DeleteSelectedResource;
		}

		#endregion

		#region Event Handlers

        /// <summary>
        /// Creates a new Resource
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void resourceList_AddNewResource(object sender, EventArgs e)
		{
            KeyValuePair<MiningResource, ResourceCapacityRule> newResource;
            // Any section other than Development or UndergroundProduction falls through to a
            // surface production resource, so a new workflow section would silently get surface
            // resources.
            if (Workflow.CurrentSection == Logic.WorkflowSections.ResourcesDevelopment)
            {
                newResource = MiningResourceHelper.CreateDevelopmentResource(CurrentSchedule, "resource_");
            }
            else if (Workflow.CurrentSection == Logic.WorkflowSections.ResourcesProduction3D)
            {
                newResource = MiningResourceHelper.CreateUndergroundProductionResource(CurrentSchedule, "resource_");
            }
            else
            {
                newResource = MiningResourceHelper.CreateSurfaceProductionResource(CurrentSchedule, "resource_");
            }

            // The image is built from the resource after it is created, so it has to come after
            // the section-specific create call; the false argument's meaning is not shown here.
            newResource.Key.SetImage(ScenarioImageMaker.MakeResourceImage(newResource.Key), false);

            // Listeners are raised only after the resource has its image, so handlers always see a
            // fully set up resource and its capacity rule.
            OnResourceCapacityRuleCreated(newResource.Key, newResource.Value);
		}


        /// <summary>
        /// Deletes the selected resource
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void resourceList_DeleteSelectedResource(object sender, EventArgs e)
		{
			// Confirm with the user
			MiningResource resourceToDelete = resourceList1.SelectedItem as MiningResource;

            // Nothing happens when no item is selected or the selection is not a MiningResource,
            // so no dialog is shown.
            if (resourceToDelete != null)
            {
                // The message is passed as an expression rather than a string, which lets
                // VistaDialog look the text up by its resource name; development resources swap in
                // their own wording.
                System.Linq.Expressions.Expression<Func<string>> cfmMessage = () => DialogResources.ScheduleSetup_ConfirmDeleteResource;
                if (resourceToDelete is DevelopmentResource)
                {
                    cfmMessage = () => DialogResources.ScheduleSetup_ConfirmDeleteDevResource;
                }
                
                DialogResult returnState = VistaDialog.ShowFromXML(cfmMessage, resourceToDelete.Name);
                // Only an explicit Yes deletes; closing the dialog or any other answer leaves the
                // schedule unchanged.
                if (returnState == DialogResult.Yes)
                {
                    MiningResourceHelper.DeleteMiningResource(CurrentSchedule, resourceToDelete);  
                }
            }
		}

		#endregion

		#region ResourceCapacityRuleCreated Event

        /// <summary>
        /// Represents the methods that will handle the ResourceCapacityRuleCreated event
        /// </summary>
		public delegate void ResourceCapacityRuleCreatedEventHandler(object sender, ResourceCapacityRuleCreatedEventArgs e);
        /// <summary>
        /// Occurs after the resource capacity rule has been created
        /// </summary>
        public event ResourceCapacityRuleCreatedEventHandler ResourceCapacityRuleCreated;


        /// <summary>
        /// Raises the ResourceCapacityRuleCreated event
        /// </summary>
        /// <param name="resource"></param>
        /// <param name="rule"></param>
		private void OnResourceCapacityRuleCreated(Resource resource, ResourceCapacityRule rule)
		{
            // The null check keeps the raise from failing when no listener is subscribed.
            if (ResourceCapacityRuleCreated != null)
                ResourceCapacityRuleCreated(this, new ResourceCapacityRuleCreatedEventArgs(resource, rule));
		}
		#endregion

		#region Dispose
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Designer-created components are disposed only on explicit disposal, not from the
				// finalizer path.
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourcesList));
            this.resourceList1 = new MineSched.UI.Production.ScheduleSetup.Detail.ResourceList();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // resourceList1
            // 
            this.resourceList1.Appearance.BackColor = System.Drawing.Color.White;
            this.resourceList1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.resourceList1, "resourceList1");
            this.resourceList1.Name = "resourceList1";
            this.resourceList1.NoResourcesLabelCaption = "Click the Add button to create a mining resource";
            this.resourceList1.Title = "";
            this.resourceList1.ToolbarCaption = "Resources";
            // 
            // ResourcesList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.resourceList1);
            this.Name = "ResourcesList";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}

    /// <summary>
    /// Represents the event arguments when a resource capacity rule has been created
    /// </summary>
    public class ResourceCapacityRuleCreatedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new ResourceCapacityRuleCreatedEventArgs instance.
        /// </summary>
        /// <param name="resource"></param>
        /// <param name="rule"></param>
        public ResourceCapacityRuleCreatedEventArgs(Resource resource, ResourceCapacityRule rule)
        {
            Resource = resource;
            Rule = rule;
        }

        /// <summary>
        /// The newly created resource.
        /// </summary>
        public Resource Resource { get; set; }

        /// <summary>
        /// The newly created rule.
        /// </summary>
        public ResourceCapacityRule Rule { get; set; }
    }
}
