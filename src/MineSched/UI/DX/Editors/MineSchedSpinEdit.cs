using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils;
using DevExpress.Utils.Popup;
using DevExpress.Utils.Win;
using System.Windows.Forms;

namespace MineSched.UI.DX.Editors
{
    /// <summary>
    /// This is custom implementation of the DevExpress.XtraEditors.SpinEdit class.
    /// The EnableArrowKeys property of this class allows handling of the spin editor's value 
    /// change with help of keyboard arrow up/down keys. 
    /// By default, value changing via keyboard is disabled.
    /// To enable value to be changed via arrow keys set EnableArrowKeys property to true. 
    /// </summary>
    public class MineSchedSpinEdit : SpinEdit
    {

        /// <summary>
        /// Contains an instance of a System.ComponentModel.IContainer object that contains this control.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// In the class' static constructor, the RegisterMineSchedSpinEdit() method is launched to register the control. 
        /// </summary>
        static MineSchedSpinEdit()
        {
            // Registering here makes sure the editor is known to the editor registry before any
            // instance is created, even if the repository item type has not been touched yet.
            RepositoryItemMineSchedSpinEdit.RegisterMineSchedSpinEdit();
        }

        /// <summary>
        /// Gets the unique name (type name) of the repository item editor that corresponds to this editor.
        /// </summary>
        public override string EditorTypeName { get { return "MineSchedSpinEdit"; } }

        /// <summary>
        /// Gets the editor's associated repository item that allows accessing the editor's property values.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMineSchedSpinEdit Properties { get { return base.Properties as RepositoryItemMineSchedSpinEdit; } }

        /// <summary>
        /// Initializes a new instance of the MineSchedSpinEdit class.
        /// </summary>
        public MineSchedSpinEdit()
		{
			// Creates the container that Dispose releases.
			InitializeComponent();
		}


        /// <summary>
        /// Gets or sets a value indicating whether to display spin editor's up/down buttons.
        /// </summary>
        [DefaultValue(false), Category("Behaviour"), Description("Gets or sets a value indicating whether to display spin editor's up/down buttons.")]
        public bool EnableSpinButtons
        {
            // Settings live on the repository item so that grids and standalone editors share the
            // same behaviour.
            get { return Properties.EnableSpinButtons; }
            set { Properties.EnableSpinButtons = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable changing a spin editor's value via the arrow up/down keys.
        /// </summary>
        [DefaultValue(false), Category("Behaviour"), Description("Gets or sets a value indicating whether to enable changing a spin editor's value via the arrow up/down keys.")]
        public bool EnableArrowKeys
        {
            get { return Properties.EnableArrowKeys; }
            set { Properties.EnableArrowKeys = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable changing a spin editor's value via the mouse wheel.
        /// </summary>
        [DefaultValue(false), Category("Behaviour"), Description("Gets or sets a value indicating whether to enable changing a spin editor's value via the mouse wheel.")]
        public bool EnableMouseWheel
        {
            get { return Properties.EnableMouseWheel; }
            set { Properties.EnableMouseWheel = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed resources are released when disposing; the base call always runs.
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Initializes all the components required by the class.
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}

    }
}
