using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;

namespace MineSched.UI.DX.Editors
{
    /// <summary>
    /// This is custom implementation of DevExpress' RepositoryItemSpinEdit class.
    /// The EnableArrowKeys property of this class allows handling of the spin editor's value 
    /// change with help of keyboard arrow up/down keys.
    /// By default, value changing via keyboard is disabled.
    /// To enable value to be changed via arrow keys set EnableArrowKeys property to true. 
    /// </summary>
    [UserRepositoryItem("RegisterMineSchedSpinEdit")]
    public class RepositoryItemMineSchedSpinEdit : RepositoryItemSpinEdit
    {

        /// <summary>
        /// Indicates whether the MineSchedSpinEdit received a spin.
        /// </summary>
        bool spinning;
        /// <summary>
        /// Indicates from which source the MineSchedSpinEdit recieved a spin, e.g. up/down arrow key, mouse wheel, etc.
        /// </summary>
        SpinSource spinSource;

        /// <summary>
        /// Backing field for the EnableSpinButtons property. 
        /// </summary>
        private bool enableSpinButtons;
        /// <summary>
        /// Backing field for the EnableArrowKeys property. 
        /// </summary>
        private bool enableArrowKeys;
        /// <summary>
        /// Backing field for the EnableMouseWheel property.
        /// </summary>
        private bool enableMouseWheel;

        /// <summary>
        /// Contains the name of an MineSchedSpinEdit control
        /// </summary>
        public const string MineSchedSpinEditName = "MineSchedSpinEdit";

        /// <summary>
        /// In the class' static constructor, the RegisterMineSchedSpinEdit() method is launched to register the control. 
        /// </summary>
        static RepositoryItemMineSchedSpinEdit()
        {
            // Runs once per type load; each call adds another registration entry to the editor
            // registry.
            RegisterMineSchedSpinEdit();
        }

        /// <summary>
        /// Initializes a new instance of the RepositoryItemMineSchedSpinEdit class
        /// </summary>
        public RepositoryItemMineSchedSpinEdit()
            : base()
        {
            // All three spin sources start disabled, matching the DefaultValue attributes.
            EnableSpinButtons = false;
            EnableArrowKeys = false;
            EnableMouseWheel = false;
            // Mouse wheel is the assumed source whenever no mouse-down on a button or key event
            // was seen before the spin.
            spinSource = SpinSource.MouseWheel;
            this.MouseDown += new MouseEventHandler(SpinEdit_MouseDown);
            // Key down marks the source, so any key press is treated as an arrow key spin; key up
            // restores the default source.
            this.KeyDown += new KeyEventHandler(SpinEdit_KeyUpDown);
            this.KeyUp += (s, args) => spinSource = SpinSource.MouseWheel;
            this.Spin += new SpinEventHandler(SpinEdit_Spin);
            this.EditValueChanging += new ChangingEventHandler(this.SpinEdit_EditValueChanging);
        }

        /// <summary>
        /// Gets the unique editor's name (type name).
        /// </summary>
        public override string EditorTypeName { get { return MineSchedSpinEditName; } }

        /// <summary>
        /// Registers the MineSchedSpinEdit repository item.
        /// </summary>
        public static void RegisterMineSchedSpinEdit()
        {
            // The icon is optional; a failure to load it still registers the editor without an
            // image.
            System.Drawing.Image img = null;
            try
            {
                img = MineSched.UI.Properties.Resources.minesched_icon_16;
            }
            catch { }
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(MineSchedSpinEditName, typeof(MineSchedSpinEdit), typeof(RepositoryItemMineSchedSpinEdit), typeof(DevExpress.XtraEditors.ViewInfo.BaseSpinEditViewInfo), new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true, img));
        }

        /// <summary>
        /// Assigns settings from another repository item editor to the current editor.
        /// </summary>
        /// <param name="item">the source repository item.</param>
        public override void Assign(RepositoryItem item)
        {
            // Batches the property changes so listeners see one update instead of one per
            // property.
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemMineSchedSpinEdit source = item as RepositoryItemMineSchedSpinEdit;
                // When copying from a plain spin edit item, the three Enable flags keep their
                // current values.
                if (source == null) return;
                EnableSpinButtons = source.EnableSpinButtons;
                EnableArrowKeys = source.EnableArrowKeys;
                EnableMouseWheel = source.EnableMouseWheel;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Raises the Buttons collection changed event.
        /// </summary>
        /// <param name="sender">the Buttons collection</param>
        /// <param name="e">e as System.ComponentModel.CollectionChangeEventArgs for raised event</param>
        protected override void OnButtons_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            base.OnButtons_CollectionChanged(sender, e);
            // Buttons added later, for example by the designer, would otherwise ignore
            // EnableSpinButtons and stay visible.
            if (e.Action == CollectionChangeAction.Add) //apply changes according to owner button panel
            {
                UpdateButtonVisibility();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display spin editor's up/down buttons
        /// </summary>
        [DefaultValue(false), Category("Behaviour"), Description("Gets or sets a value indicating whether to display spin editor's up/down buttons.")]
        public bool EnableSpinButtons
        {
            get { return enableSpinButtons; }
            set
            {
                if (enableSpinButtons != value)
                {
                    enableSpinButtons = value;
                    UpdateButtonVisibility();
                    OnPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable changing a spin editor's value via the arrow up/down keys
        /// </summary>
        [DefaultValue(false), Category("Behaviour"), Description("Gets or sets a value indicating whether to enable changing a spin editor's value via the arrow up/down keys.")]
        public bool EnableArrowKeys
        {
            get { return enableArrowKeys; }
            set
            {
                if (enableArrowKeys != value)
                {
                    enableArrowKeys = value;
                    OnPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable changing a spin editor's value via the mouse wheel
        /// </summary>
        [DefaultValue(false), Category("Behaviour"), Description("Gets or sets a value indicating whether to enable changing a spin editor's value via the mouse wheel.")]
        public bool EnableMouseWheel
        {
            get { return enableMouseWheel; }
            set
            {
                if (enableMouseWheel != value)
                {
                    enableMouseWheel = value;
                    OnPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Sets the visibility of the Up/Down buttons corresponding to the value of the EnableSpinButtons property.
        /// </summary>
        private void UpdateButtonVisibility()
        {
            // Guards against the spin button not existing yet during construction or before
            // buttons are created.
            if (Buttons.Count > 0 && SpinButtonIndex < Buttons.Count)
            {
                Buttons[SpinButtonIndex].Visible = enableSpinButtons;
            }
        }

        /// <summary>
        /// Executes the differentiation of mouse and buttons clicks.
        /// </summary>
        /// <param name="sender">the event initiator.</param>
        /// <param name="e">System.Windows.Forms.MouseEventArgs argument.</param>
        private void SpinEdit_MouseDown(object sender, MouseEventArgs e)
        {
            SpinEdit se = sender as SpinEdit;
            if (se != null)
            {
                DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo info = se.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo;
                // Only a hit on an editor button marks the spin as coming from a button; clicks
                // elsewhere leave the source unchanged.
                DevExpress.XtraEditors.ViewInfo.EditHitInfo h = info.CalcHitInfo(info.MousePosition);
                if (h.HitTest == DevExpress.XtraEditors.ViewInfo.EditHitTest.Button)
                {
                    spinSource = SpinSource.Button;
                }
            }
        }

        /// <summary>
        /// Sets the spinSource variable to ArrowKey.
        /// </summary>
        /// <param name="sender">the event initiator.</param>
        /// <param name="e">System.Windows.Forms.KeyEventArgs argument.</param>
        private void SpinEdit_KeyUpDown(object sender, KeyEventArgs e)
        {
            SpinEdit se = sender as SpinEdit;
            if (se != null)
            {
                spinSource = SpinSource.ArrowKey;
            }
        }

        /// <summary>
        /// Sets the spinning variable to true on the spinning process evolving.
        /// </summary>
        /// <param name="sender">the event initiator.</param>
        /// <param name="e">DevExpress.XtraEditors.Controls.SpinEventArgs argument.</param>
        private void SpinEdit_Spin(object sender, SpinEventArgs e)
        {
            // Marks that the coming value change was caused by a spin, not by typing.
            spinning = true;
        }

        /// <summary>
        /// Executes a responding action on the editor's value changing.
        /// </summary>
        /// <param name="sender">the event initiator.</param>
        /// <param name="e">DevExpress.XtraEditors.Controls.ChangingEventArgs argument.</param>
        private void SpinEdit_EditValueChanging(System.Object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            SpinEdit se = sender as SpinEdit;
            if (se != null)
            {
                // Typed edits are never cancelled; only spin-driven changes are checked against
                // the enabled sources.
                if (spinning)
                {
                    // Button spins fall through uncancelled, since the buttons can only be clicked
                    // when shown.
                    switch (spinSource)
                    {
                        case SpinSource.ArrowKey:
                            e.Cancel = !EnableArrowKeys;
                            break;
                        case SpinSource.MouseWheel:
                            e.Cancel = !EnableMouseWheel;
                            break;
                    }
                }
            }
            // Reset after every change so the next change is judged on its own source.
            spinning = false;
            spinSource = SpinSource.MouseWheel;
        }

        /// <summary>
        /// Specifies whether the spin is caused by the Button, ArrowKey, or MouseWheel.
        /// </summary>
        private enum SpinSource
        {
            Button,
            ArrowKey,
            MouseWheel,
        }

        /// <summary>
        /// Initializes all the components required by the class.
        /// 
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
