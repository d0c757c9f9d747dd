/*
 * Holds the settings for an attribute lookup popup editor and registers that editor with the
 * DevExpress editor registry from a static constructor, so registration happens before the type is
 * first used. Each item builds its own AttributeLookupEditPopupContainer around itself. DataSource
 * and View are not stored on the item: they read and write that container's Contents.
 * DoUpdateDataSource lets UpdateDataSource subscribers replace the data source, and Assign copies
 * settings from another item inside an update batch.
 */
using System;
using System.ComponentModel;
using System.Linq;

using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using System.Drawing;
using MineSched.UI.DX;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

using MineSched.Util;
using DevExpress.XtraGrid;

namespace MineSched.UI.DX.Editors
{
    /// <summary>
    /// This is the repository item for the AttributeLookupEdit.
    /// </summary>
    [UserRepositoryItem("RegisterAttributeLookupEdit")]
    public class RepositoryItemAttributeLookupEdit : DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit
    {
        /// <summary>
        /// The attribute lookup edit name.  Mainly used to register the custom control.
        /// </summary>
        public const string AttributeLookupEditName = "AttributeLookupEdit";

        /// <summary>
        /// Runs once per type before the first instance or static member is used, so the editor
        /// name is in the registry before a grid or designer asks for it.
        /// </summary>
        static RepositoryItemAttributeLookupEdit()
        {
            RegisterAttributeLookupEdit();
        }

        public RepositoryItemAttributeLookupEdit()
        {
            // -1 matches the DefaultValue attribute declared on PopupWidth, so a new item does not
            // count as changed.
            this.PopupWidth = -1;
            this.SortedNatural = true;
            // DataSource and View go through PopupControl.Contents, so this container has to be in
            // place before either of them is touched.
            base.PopupControl = new AttributeLookupEditPopupContainer(this);
            this.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.CloseUp += new CloseUpEventHandler(RepositoryItemAttributeLookupEdit_CloseUp);
        }

        private void RepositoryItemAttributeLookupEdit_CloseUp(object sender, CloseUpEventArgs e)
        {
            // Any close mode other than Normal, such as a cancel, keeps the previous edit value.
            // Only a Normal close lets the popup's value through.
            if (e.CloseMode != PopupCloseMode.Normal)
                e.AcceptValue = false;
        }
        
        public override string EditorTypeName
        {
            get { return AttributeLookupEditName; }
        }

        /// <summary>
        /// Gets or sets the width of the popup.
        /// </summary>
        /// <value>The width.</value>
        [System.ComponentModel.DefaultValue(-1),
        Category("Behaviour"),
        Description("Gets or sets the width of the popup window used by the attribute picker.")]
        public int PopupWidth { get; set; }

        /// <summary>
        /// Gets the popup control.
        /// </summary>
        public new AttributeLookupEditPopupContainer PopupControl
        {
            get
            {
                // The as-cast yields null if the base PopupControl has been replaced by a control
                // of another type.
                return base.PopupControl as AttributeLookupEditPopupContainer;
            }
        }

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        [AttributeProvider(typeof(System.ComponentModel.IListSource)),
        Category("Data"),
        Description("Gets or sets the source of data displayed in the dropdown window."),
        DefaultValue("")]
        public object DataSource
        {
            // The value lives in the popup container's contents, so copying an item copies a
            // reference to the same source.
            get { return PopupControl.Contents.DataSource; }
            set { PopupControl.Contents.DataSource = value; }
        }

        /// <summary>
        /// Gets the grid view.
        /// </summary>
        [Description("Gets or sets the View used to represent data in the dropdown."),
        Category("Data"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
        Editor("DevExpress.XtraGrid.Design.GridLookUpViewEditor, DevExpress.XtraGrid.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public GridView View
        {
            get { return PopupControl.Contents.GridView; }
        }

        /// <summary>
        /// Gets or sets the behaviour if we should be sorting the list of attributes.
        /// </summary>
        [Category("Behaviour"),
        Description("Enables or disables the option to perform apply natural sort order to elements of the attributes list."),
        DefaultValue(true)]
        public bool SortedNatural { get; set; }


        /// <summary>
        /// Updates the data source event.
        /// </summary>
        public event UpdateDataSourceEventHandler UpdateDataSource;

        #region RegisterAttributeEdit
        /// <summary>
        /// Registers the attribute lookup edit.
        /// </summary>
        public static void RegisterAttributeLookupEdit()
        {
            Image img = null;
            // If loading the icon throws, the exception is swallowed and the editor is still
            // registered with a null image.
            try
            {
                img = Properties.Resources.minesched_icon_16;
            }
            catch { }
            // The view info and painter types make this editor lay out and draw like a popup
            // container edit with buttons.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(AttributeLookupEditName, typeof(AttributeLookupEdit), typeof(RepositoryItemAttributeLookupEdit), typeof(PopupContainerEditViewInfo), new ButtonEditPainter(), true, img));
        }
        #endregion

        /// <summary>
        /// Does the update data source.
        /// </summary>
        internal void DoUpdateDataSource()
        {
            // Handlers get the current source in args and may replace it. Whatever args holds
            // afterwards is written back, so with no subscribers the same source is simply
            // reassigned. The sender is OwnerEdit, not this item.
            var args = new UpdateDataSourceEventArgs();
            args.DataSource = this.DataSource;
            if(UpdateDataSource != null)
                UpdateDataSource(this.OwnerEdit, args);
            this.DataSource = args.DataSource;
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        /// <summary>
        /// Assigns the copy the contenst of item to this object
        /// </summary>
        /// <param name="item">The item to assign from.</param>
        public override void Assign(DevExpress.XtraEditors.Repository.RepositoryItem item)
        {
            // BeginUpdate batches change notifications. The finally block makes sure EndUpdate
            // runs even on the early return.
            BeginUpdate();
            try
            {
                base.Assign(item);

                var combo = item as RepositoryItemAttributeLookupEdit;

                // For any other repository item type, only the base settings are copied.
                if (combo == null)
                    return;

                this.DataSource = combo.DataSource;
                // Delegates are immutable, so both items start with the same subscribers, but a
                // later += on one of them does not change the other.
                UpdateDataSource = combo.UpdateDataSource;

                this.PopupWidth = combo.PopupWidth;

                this.SortedNatural = combo.SortedNatural;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// The format argument is ignored. A null or DBNull value shows NullText, and any other
        /// value shows its ToString result.
        /// </summary>
        public override string GetDisplayText(DevExpress.Utils.FormatInfo format, object editValue)
        {
            return GetDisplayText(editValue);
        }

        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue == DBNull.Value)
                return NullText;
            else
                return editValue.ToString();
        }
    }
}
