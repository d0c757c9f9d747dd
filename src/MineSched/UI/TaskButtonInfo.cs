/*
 * Attaches a workflow step, a task, a default-task flag and a scenario configuration to ribbon
 * items, pages and page groups as designer extender properties. Each Get/Set pair reads or writes
 * a per-component record held in one dictionary. The setters create that record on first use. The
 * getters never create it and fall back to empty, false or None for components that have no
 * record.
 */
namespace MineSched.UI
{
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using MineSched.Model;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A component that can be dropped on a form and used to provide task information via a Workflow extender property
    /// which can be helpful when configuring runtime customisation entries that are based on workflow task
    /// Example:
    /// [taskButtonInfo1.WorkflowStep] = MineSched.UI.WorkflowSteps.ScheduleSetupStep
    /// [taskButtonInfo1.WorkflowTask] = MineSched.UI.WorkflowTasks.ManageExpress
    /// </summary>
    [ProvideProperty("WorkflowTask", typeof(System.ComponentModel.Component)), ProvideProperty("WorkflowIsDefaultTask", typeof(System.ComponentModel.Component)), ProvideProperty("WorkflowStep", typeof(System.ComponentModel.Component)), ProvideProperty("ScenarioConfiguration", typeof(System.ComponentModel.Component)), ToolboxBitmap(typeof(System.Windows.Forms.Button), "Toolbox.bmp")]
    public class TaskButtonInfo : System.ComponentModel.Component, IExtenderProvider
    {
        /// <summary>
        /// Holds the container built in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Keyed by the extended component instance. One TaskValue holds all four properties for
        /// that component and is created by EnsureValue.
        /// </summary>
        private Dictionary<object, TaskValue> _Values = new Dictionary<object, TaskValue>();

        public TaskButtonInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers with the given container, so this component is disposed along with the
        /// container.
        /// </summary>
        public TaskButtonInfo(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Only BarItem, RibbonPage and RibbonPageGroup instances are offered these extender
        /// properties.
        /// </summary>
        public bool CanExtend(object extendee)
        {
            return ((extendee is BarItem) || (extendee is RibbonPage) || (extendee is RibbonPageGroup));
        }

        /// <summary>
        /// A component with no record reads as the empty string, which matches the declared
        /// default.
        /// </summary>
        [DefaultValue(""), Description("The Step in the workflow this button participates in"), Category("Workflow")]
        public string GetWorkflowStep(object control)
        {
            TaskValue value = null;
            if (_Values.TryGetValue(control, out value))
            {
                return value.Step;
            }
            return "";
        }

        [Description("The Task this button represents, or blank if it doesn't have a specific task"), DefaultValue(""), Category("Workflow")]
        public string GetWorkflowTask(object control)
        {
            TaskValue value = null;
            if (_Values.TryGetValue(control, out value))
            {
                return value.Task;
            }
            return "";
        }

        /// <summary>
        /// A component that was never given a value reports ScenarioConfigurations.None.
        /// </summary>
        [Description("The scenario configuration associated with this button."), DefaultValue(""), Category("Workflow")]
        public ScenarioConfigurations GetScenarioConfiguration(object control)
        {
            TaskValue value = null;
            if (_Values.TryGetValue(control, out value))
            {
                return value.ScenarioConfiguration;
            }
            return ScenarioConfigurations.None;
        }

        [DefaultValue(false), Description("True if we want this button to represent the default task in a step"), Category("Workflow")]
        public bool GetWorkflowIsDefaultTask(object control)
        {
            TaskValue value = null;
            if (_Values.TryGetValue(control, out value))
            {
                return value.DefaultTask;
            }
            return false;
        }

        /// <summary>
        /// Setting any one property creates the component's record. After that, the other three
        /// properties read from the record's field defaults rather than from the getters'
        /// fallbacks.
        /// </summary>
        public void SetWorkflowStep(object control, string value)
        {
            TaskValue realValue = EnsureValue(control);
            realValue.Step = value;
        }

        public void SetWorkflowTask(object control, string value)
        {
            TaskValue realValue = EnsureValue(control);
            realValue.Task = value;
        }

        public void SetScenarioConfiguration(object control, ScenarioConfigurations value)
        {
            TaskValue realValue = EnsureValue(control);
            realValue.ScenarioConfiguration = value;
        }

        public void SetWorkflowIsDefaultTask(object control, bool value)
        {
            TaskValue realValue = EnsureValue(control);
            realValue.DefaultTask = value;
        }

        public bool ShouldSerializeWorkflowStep()
        {
            return true;
        }

        public bool ShouldSerializeWorkflowTask()
        {
            return true;
        }

        public bool ShouldSerializIsDefaultTask()
        {
            return true;
        }

        /// <summary>
        /// Looks up the record for the component and adds a new one if it is absent, so repeated
        /// setters on the same component share one instance.
        /// </summary>
        private TaskValue EnsureValue(object control)
        {
            TaskValue value = null;
            if (!_Values.TryGetValue(control, out value))
            {
                value = new TaskValue();
                _Values[control] = value;
            }
            return value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// The field defaults for Step, Task and DefaultTask match the getters' fallbacks, so a
        /// component with a fresh record reads the same as one with no record for those three.
        /// </summary>
        private class TaskValue
        {
            public MineSched.Model.ScenarioConfigurations ScenarioConfiguration;
            public bool DefaultTask = false;
            public string Step = string.Empty;
            public string Task = string.Empty;
        }
    }
}
