/*
 * Hosts a locations canvas that keeps the user's material-movement and default-collections display
 * options, offers them as check items in the view menu, and writes them back to the current
 * scenario's canvas settings. DoInitDiagram loads the user options from the scenario's default
 * canvas settings. Menu clicks change them and call SyncDiagram(false), and DoSaveSettings copies
 * them back. The user options live in static fields, so all instances share them, while the system
 * option and location precedences belong to each instance. Diagram syncing goes through a
 * LocationsCanvasDiagramSynchronizer built for this panel.
 */
namespace MineSched.UI.Canvas2D
{
    using DevExpress.Utils.Menu;
    using MineSched.Model;
    using MineSched.UI.DX;
    using MineSched.UI.Production.ScheduleSetup;
    using MineSched.Util.Localization;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using SettingValues = MineSched.Model.CanvasSettings.SettingValues;

    public class LocationsCanvas2D : SchemaPanel
    {
        /// <summary>
        /// Static, so a value set through one canvas instance is seen by every other instance.
        /// </summary>
        private static SettingValues materialMovementOptionUser;
        private static SettingValues defaultCollectionsOptionUser;
        private IContainer components;
        /// <summary>
        /// The cursor is built from the resource bitmap's icon handle on first access only, and
        /// that one cursor is then shared by all callers for the life of the process.
        /// </summary>
        private static readonly Lazy<Cursor> materialMovementLinkCursor = 
            new Lazy<Cursor>(() => { return new Cursor(Properties.Resources.linkcursor.GetHicon()); });
        private static readonly Lazy<Cursor> ugMaterialMovementLinkCursor = 
            new Lazy<Cursor>(() => { return new Cursor(Properties.Resources.linkcursor_underground.GetHicon()); });

        public LocationsCanvas2D()
        {
            this.InitializeComponent();
        }

        public static Cursor MaterialMovementLinkCursor 
        {
            get 
            { 
                return materialMovementLinkCursor.Value; 
            } 
        }

        public static Cursor UGMaterialMovementLinkCursor 
        {
            get 
            { 
                return ugMaterialMovementLinkCursor.Value; 
            } 
        }

        internal SettingValues MaterialMovementOptionUser
        {
            get { return materialMovementOptionUser; }
            set { materialMovementOptionUser = value; }
        }

        /// <summary>
        /// Unlike the user option, this is stored per instance and is never loaded or saved in this
        /// class; it only feeds DisplayedMaterialMovement.
        /// </summary>
        internal SettingValues MaterialMovementOptionSystem { get; set; }

        internal SettingValues DefaultCollectionsOptionUser
        {
            get { return defaultCollectionsOptionUser; }
            set { defaultCollectionsOptionUser = value; }
        }

        /// <summary>
        /// Always from either source beats Selected, and Selected beats Hide. For example, system
        /// Selected with user Always gives Always, and system Hide with user Selected gives
        /// Selected.
        /// </summary>
        internal SettingValues DisplayedMaterialMovement
        {
            get
            {
                if (MaterialMovementOptionSystem == SettingValues.Always || MaterialMovementOptionUser == SettingValues.Always)
                {
                    return SettingValues.Always;
                }
                else if (MaterialMovementOptionSystem == SettingValues.Selected || MaterialMovementOptionUser == SettingValues.Selected)
                {
                    return SettingValues.Selected;
                }
                else
                {
                    return SettingValues.Hide;
                }
            }
        }

        internal SettingValues LocationPrecedences { get; set; }

        /// <summary>
        /// Resolved through CurrentScenario on each access, so saving writes into whichever
        /// scenario is current at that moment.
        /// </summary>
        protected override CanvasSettings CanvasSettings
        {
            get
            {
                return this.CurrentScenario.DefaultSettings.Canvas;
            }
        }

        protected override IDiagramSynchronizer CreateDiagramSynchronizer()
        {
            return new LocationsCanvasDiagramSynchronizer(this);
        }

        /// <summary>
        /// LocationPrecedences is reset to Always on every init, whatever was shown before.
        /// </summary>
        protected override void DoInitDiagram()
        {
            MaterialMovementOptionUser = CurrentScenario.DefaultSettings.Canvas.ShowMaterialMovement;
            DefaultCollectionsOptionUser = CurrentScenario.DefaultSettings.Canvas.ShowDefaultCollections;
            LocationPrecedences = SettingValues.Always;
        }

        /// <summary>
        /// Only the two user options are persisted; MaterialMovementOptionSystem and
        /// LocationPrecedences are not written back.
        /// </summary>
        protected override void DoSaveSettings()
        {
            this.CanvasSettings.ShowMaterialMovement = MaterialMovementOptionUser;
            this.CanvasSettings.ShowDefaultCollections = DefaultCollectionsOptionUser;
        }

        /// <summary>
        /// Items are added only when the popup arguments ask for them, and each group starts with
        /// BeginGroup so it gets a separator. The check marks reflect the user option alone, so
        /// both material-movement items show unchecked when the user option is Hide, even if the
        /// system option shows movement.
        /// </summary>
        protected override void DoGetViewMenuItems(ShowingPopupEventArgs e, List<DXMenuItem> items)
        {
            if (e.ShowMaterialMovementOptions)
            {
                items.Add(new DXMenuCheckItem(Localizer.Format(() => Properties.Resources.Canvas2D_Menu_ShowallMaterialMovement),
                        MaterialMovementOptionUser == SettingValues.Always, null,new EventHandler(this.checkShowMaterialMovement_ItemClick))
                    { BeginGroup = true });
                items.Add(new DXMenuCheckItem(Localizer.Format(() => Properties.Resources.Canvas2D_Menu_ShowallMaterialMovementForSelected),
                        MaterialMovementOptionUser == SettingValues.Selected, null, new EventHandler(this.checkShowMaterialMovementForSelected_ItemClick)));
            }

            if (e.ShowDefaultCollectionsOption)
            {
                items.Add(new DXMenuCheckItem(Localizer.Format(() => Properties.Resources.Canvas2D_Menu_ShowallDefaultCollections),
                        DefaultCollectionsOptionUser == SettingValues.Always, null, new EventHandler(this.checkShowDefaultCollections_ItemClick))
                    { BeginGroup = true });
            }
        }

        /// <summary>
        /// Assigns Always rather than toggling, so clicking an already checked item leaves it
        /// checked.
        /// </summary>
        private void checkShowMaterialMovement_ItemClick(object sender, EventArgs e)
        {
            MaterialMovementOptionUser = SettingValues.Always;
            // The sync runs after the assignment, so the diagram is rebuilt against the new
            // option.
            SyncDiagram(false);
        }

        private void checkShowMaterialMovementForSelected_ItemClick(object sender, EventArgs e)
        {
            // Like the item above, this assigns rather than toggles. Neither material-movement
            // item sets the option back to Hide.
            MaterialMovementOptionUser = SettingValues.Selected;
            SyncDiagram(false);
        }

        private void checkShowDefaultCollections_ItemClick(object sender, EventArgs e)
        {
            // The option toggles: Hide goes to Always (shown), and Always or Selected go to Hide
            // only when canHide allows.
            if (DefaultCollectionsOptionUser == SettingValues.Hide)
            {
                DefaultCollectionsOptionUser = SettingValues.Always;
                SyncDiagram(false);
            }
            else
            {
                // Hide is refused while any material movement uses the default development
                // definition or the default mining locations collection. The dialog is shown
                // instead, and the option stays unchanged.
                bool canHide = !this.CurrentSchedule.MaterialMovementExists(DevelopmentDefinition.Default) &&
                        !this.CurrentSchedule.MaterialMovementExists(MiningLocationsCollection.Default);
                if (canHide)
                {
                    DefaultCollectionsOptionUser = SettingValues.Hide;
                    SyncDiagram(false);
                }
                else
                {
                    VistaDialog.ShowFromXML(new VistaDialogResource(() => Properties.DialogResources.Canvas2D_HideDefaultCollections));
                }
            }
        }

        /// <summary>
        /// The components container is created in InitializeComponent and released only on an
        /// explicit dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container that Dispose later releases, and sets font-based auto
        /// scaling for the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
