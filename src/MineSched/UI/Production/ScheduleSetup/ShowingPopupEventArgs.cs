using System.ComponentModel;
using DevExpress.Utils.Menu;

namespace MineSched.UI.Production.ScheduleSetup
{
    /// <summary>
    /// Raised by SchemaPanel.ShowingPopup before its context menu is filled. The panel sets the
    /// defaults; handlers may add items to Menu, switch the built-in sections on or off, or cancel the menu.
    /// </summary>
    public class ShowingPopupEventArgs : CancelEventArgs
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
