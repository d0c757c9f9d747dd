/*
 * Suppresses the hover caption on docked panels by chaining overridden factories: this dock
 * manager builds the layout manager below, which builds a hover helper that refuses every panel.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;

namespace MineSched.UI.Development
{
    public class MineSchedDockManager : DockManager
    {
        public MineSchedDockManager()
        {
        }

        public MineSchedDockManager(ContainerControl form)
            : base(form)
        {
        }

        public MineSchedDockManager(IContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Returning the subclass here is the only link to the layout manager below, and through it
        /// to the custom hover helper.
        /// </summary>
        protected override DockLayoutManager CreateLayoutManager()
        {
            return new MineSchedDockLayoutManager(this);

        }
    }

    public class MineSchedDockLayoutManager : DockLayoutManager
    {
        public MineSchedDockLayoutManager(DockManager manager) : base(manager) { }

        protected override CaptionMouseHoverHelper CreateCaptionMouseHoverHelper()
        {
            return new MyCaptionMouseHoverHelper(this);
        }
    }

    public class MyCaptionMouseHoverHelper : CaptionMouseHoverHelper
    {
        public MyCaptionMouseHoverHelper(DockLayoutManager manager) : base(manager) {}

        /// <summary>
        /// Returns false for any panel, null included, whatever its state.
        /// </summary>
        public override bool CanShowCaption(DockPanel panel)
        {
            return false;
        }
    }
}
