/*
 * Base panel for modal sections that finds a localised caption keyed by its concrete type's name.
 * It looks in the runtime resource store first and falls back to compiled resources. It exposes a
 * menu bar and a modal section controller for others to set. Its commit and cancel hooks are empty
 * virtuals that subclasses override.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Reflection;
using MineSched.Model;
using System.Reactive.Linq;
using System.Reactive;
using MineSched.Util.RuntimeResources;
using System.Globalization;
using System.Threading;

namespace MineSched.UI
{
    [ToolboxItem(false)]
    public class TaskPanel : ScenarioAwareControl, IModalSectionHandler
    {
        private System.ComponentModel.IContainer components;

        public TaskPanel()
        {
            InitializeComponent();
        }

        [
        System.ComponentModel.DefaultValue(null),
        System.ComponentModel.Description("The menu bar, if any, that should be merged with the main application menu"),
        System.ComponentModel.Category("MineSched")
        ]
        public Bar MainMenuBar { get; set; }

        public virtual string GetLocalisedModalSectionCaption()
        {
            // The key uses the runtime type, so a subclass named FooPanel looks up
            // "ModalSubSectionCaption_FooPanel"; each subclass needs its own entry.
            string captionResourceID = string.Format("ModalSubSectionCaption_{0}", this.GetType().Name);

            CultureInfo currentUICulture = Thread.CurrentThread.CurrentUICulture;
            RuntimeResourceManager rrm = RuntimeResourceManager.Default;

            // The "as" cast gives null both when no resource exists and when it is not text, and
            // either case falls through to compiled resources.
            ITextResource textLabel = rrm.GetResource(RuntimeResourcesContainer.GLOBAL, captionResourceID, "label", currentUICulture) as ITextResource;

            if (textLabel == null)
            { 
                // GetString returns null when the key is also missing here, so callers can receive
                // a null caption.
                return MineSched.UI.Properties.Resources.ResourceManager.GetString(captionResourceID, currentUICulture);
            }
            else
            {
                return textLabel.Text;
            }
        }

        #region IModalSectionHandler Members

        public IModalSectionController ModalSectionController { get; set; }

        /// <summary>
        /// Does nothing here; subclasses override it to react to commit or cancel.
        /// </summary>
        public virtual void OnCommitModalSectionChanges()
        {
        }

        public virtual void OnCancelModalSectionChanges()
        {
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs after the owned components are released.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskPanel));
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TaskPanel";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
