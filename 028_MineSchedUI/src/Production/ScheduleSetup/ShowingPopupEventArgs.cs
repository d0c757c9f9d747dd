using System;
using DevExpress.Utils.Menu;

namespace MineSched.UI.Production.ScheduleSetup
{
    /// <summary>
    /// Raised by a schema canvas before its context menu opens. The canvas sets the defaults; handlers
    /// may add items to Menu and change which of the canvas's own sections are built afterwards.
    /// </summary>
    public class ShowingPopupEventArgs : EventArgs
    {
        public ShowingPopupEventArgs(DXPopupMenu menu)
        {
            Menu = menu;
        }

        public DXPopupMenu Menu { get; private set; }

        public bool ShowMenuForSelection { get; set; }

        public bool ShowMenuForView { get; set; }

        public bool ShowItemOrganise { get; set; }

        public bool ShowMaterialMovementOptions { get; set; }

        public bool ShowDefaultCollectionsOption { get; set; }
    }
}
