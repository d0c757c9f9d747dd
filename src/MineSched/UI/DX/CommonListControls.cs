using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils.Menu;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MineSched.Util.Localization;
using MineSched.UI.Core.Properties;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.UI.DX
{
    /// <summary>
    /// The CommonListControls is a xtrausercontrol containing a dxbar, buttons
    /// for the user to add and remove items, move items up and down a list, and
    /// to create a copy of a selected item, as well as show the comments or user order
    /// columns for the parent grid control. This control needs to be hosted by another
    /// user control, so it also implicitly provides events that the parent control
    /// needs to subscribe to in order to program default behaviour whenever those actions
    /// are triggered.
    /// </summary>
    public partial class CommonListControls : XtraUserControl
    {
        /// <summary>
        /// Determines if the add button is enabled.
        /// </summary>
        public bool AllowEnableAdd
        {
            get { return allowEnableAdd; }
            set
            {
                allowEnableAdd = value;
                barButtonItemAdd.Enabled = value;
            }
        }
        /// <summary>
        /// Determines if the remove button is enabled.
        /// </summary>
        public bool AllowEnableRemove
        {
            get { return allowEnableRemove; }
            set
            {
                allowEnableRemove = value;
                barButtonItemRemove.Enabled = value;
            }
        }
        /// <summary>
        /// Determines if the move up button is enabled.
        /// </summary>
        public bool AllowEnableUp
        {
            get { return allowEnableUp; }
            set
            {
                allowEnableUp = value;
                barButtonItemMoveUp.Enabled = value;
            }
        }
        /// <summary>
        /// Determines if the move down button is enabled.
        /// </summary>
        public bool AllowEnableDown
        {
            get { return allowEnableDown; }
            set
            {
                allowEnableDown = value;
                barButtonItemMoveDown.Enabled = value;
            }
        }
        /// <summary>
        /// Sets the AutoSize property to false to silence a MS bug whereby in 
        /// certain circumstances each Dock = DockStyle.Fill controls below
        /// this Dock = DockStyle.Top control causes this
        /// control's height to increase by a small increment
        /// </summary>
        [DefaultValue(false)]
        public override System.Boolean AutoSize
        {
            get { return false; }
            set { base.AutoSize = false; }
        }

        private List<ControlItem> controlItems;

        /// <summary>
        /// Occurs before the layout of the user control is about to change.
        /// </summary>
        public event EventHandler BeforeSetLayout;

        /// <summary>
        /// Creates a new CommonListControls object.
        /// </summary>
        public CommonListControls()
        {
            // DESIGNER
            InitializeComponent();

            // Docking the bar host to the top is what lets standaloneBarDockControl1_SizeChanged
            // drive this control's height from the bar's height.
            standaloneBarDockControl1.Dock = DockStyle.Top;

            // setup default visibility conditions
            ShowCaption = true;
            // These setters only change bar item visibility; the comments and user order buttons
            // are left hidden here, because the designer sets them to Never and only
            // ShowCommentsButton or ShowUserOrderButton reveals them.
            ShowAddButton = true;
            ShowRemoveButton = true;
            ShowMoveUpButton = true;
            ShowMoveDownButton = true;
            ShowCopyButton = true;
            AllowCommentsButton = true;
            AllowUserOrderButton = true;
            // This is set after ShowCaption but before any Caption is assigned, so the first
            // caption a host sets is sentence-cased unless it turns this off first.
            ForceSentenceCapitalisation = true;

            // These run after InitializeComponent, so the localized captions and their matching
            // supertips replace the designer's fixed "Add" and "Remove" text.
            AddButtonCaption = Localizer.Format(() => Resources.ListButtonCaptionInsert);
            RemoveButtonCaption = Localizer.Format(() => Resources.ListButtonCaptionDelete);

            // create items and pair bar item names with actions
            controlItems = new List<ControlItem>();
            // The caption label has no click handler and is kept out of menus; it is listed only
            // so GetItem, RemoveItem and AddCustomItem indexes line up with the bar's links.
            controlItems.Add(new ControlItem("Caption", barLabelCaption, null, false));
            // The order of this list follows the bar's link order and sets the order of items in
            // CreateContextMenu. AddCustomItem inserts into this list at the same index it uses
            // for the bar, so the two orders must stay matched.
            controlItems.Add(new ControlItem("ActionAdd", barButtonItemAdd, OnActionAdd));
            controlItems.Add(new ControlItem("ActionRemove", barButtonItemRemove, OnActionRemove));
            controlItems.Add(new ControlItem("ActionMoveUp", barButtonItemMoveUp, OnActionMoveUp));
            controlItems.Add(new ControlItem("ActionMoveDown", barButtonItemMoveDown, OnActionMoveDown));
            controlItems.Add(new ControlItem("ActionCopy", barButtonItemDuplicate, OnActionCopy));
            // The toggle buttons are left out of context menus, because clicking them there would
            // leave the bar button's Down state unchanged.
            controlItems.Add(new ControlItem("ActionToggleComments", barButtonItemComments, OnActionToggleComments, false));
            controlItems.Add(new ControlItem("ActionToggleUserOrder", barButtonItemUserOrder, OnActionToggleUserOrder, false));

            // finally
            OnControlsChanged();
        }

        /// <summary>
        /// Occurs when the parent control should perform its default reaction
        /// to the toolbar's "add" button being pressed.
        /// </summary>
        public event EventHandler DefaultActionAdd;
        /// <summary>
        /// Occurs when the parent control should perform its default reaction
        /// to the toolbar's "remove" button being pressed.
        /// </summary>
        public event EventHandler DefaultActionRemove;
        /// <summary>
        /// Occurs when the parent control should react to the toolbar's
        /// "add" button being pressed.
        /// </summary>
        public event EventHandler ActionAdd;
        /// <summary>
        /// Occurs when the parent control should perform an action on the list
        /// to remove any selected items.
        /// </summary>
        public event EventHandler ActionRemove;
        /// <summary>
        /// Occurs when the parent control should perform an action on the list
        /// to move the selected item(s) up.
        /// </summary>
        public event EventHandler ActionMoveUp;
        /// <summary>
        /// Occurs when the parent control should perform an action on the list
        /// to move the selected item(s) down.
        /// </summary>
        public event EventHandler ActionMoveDown;
        /// <summary>
        /// Occurs when the parent control should perform its default action to
        /// copy the selected row(s).
        /// </summary>
        public event EventHandler ActionCopy;
        /// <summary>
        /// Occurs when the parent control should show or hide any Comment column(s).
        /// </summary>
        public event EventHandler ActionToggleComments;
        /// <summary>
        /// Occurs when the parent control should show or hide any UserOrder column(s).
        /// </summary>
        public event EventHandler ActionToggleUserOrder;
        /// <summary>
        /// Occurs when a call has been made to remove a selected row/rows, but before the
        /// removal has taken place. If the event handler sets the event args to show it
        /// should be cancelled, then the removal of the row will not continue and the
        /// ActionRemove will not fire.
        /// </summary>
        public event CancelEventHandler ActionRemoving;
        /// <summary>
        /// Occurs when a call has been made to move a selected row/rows up, but before
        /// the move up has taken place. If the event handler sets the event args to show
        /// it should be cancelled, then the move up will not take place and the ActionMoveUp
        /// will not fire.
        /// </summary>
        public event CancelEventHandler ActionMovingUp;
        /// <summary>
        /// Occurs when a call has been made to move a selected row/rows down, but before
        /// the move down has taken place. If the event handler sets the event args to show
        /// it should be cancelled, then the move down will not take place and the 
        /// ActionMoveDown will not fire.
        /// </summary>
        public event CancelEventHandler ActionMovingDown;
        /// <summary>
        /// Occurs when a custom item has been added or a current item has been removed
        /// from the toolbar. Clients should rebuild any drop down semantics that perform
        /// actions on this toolbar or the grid it belongs to in response to this event.
        /// </summary>
        public event EventHandler ControlsChanged;

        #region Properties
        /// <summary>
        /// Sets the caption displayed when caption is visible.
        /// </summary>
        [Category("Content")]
        [Description("Sets the caption displayed when caption is visible.")]
        [Browsable(true)]
        public string Caption
        {
            // _Caption is null until first set, so reading Caption always returns a non-null
            // string.
            get { return _Caption ?? ""; }
            set
            {
                // A null value is stored as empty, so UpdateCaption never passes null to
                // Regex.Replace.
                _Caption = value ?? "";
                UpdateCaption();
            }
        }
        /// <summary>
        /// Sets the add/insert button's caption displayed when the button is visible.
        /// </summary>
        [Category("Content")]
        [Description("Sets the add/insert button's caption displayed when the button is visible.")]
        [Browsable(true)]
        public string AddButtonCaption
        {
            get { return barButtonItemAdd.Caption; }
            set
            {
                barButtonItemAdd.Caption = value;
                // The supertip is rebuilt from the same text, so the tooltip always matches the
                // button caption.
                barButtonItemAdd.SuperTip = SuperTipHelper.CreateSuperTip(value);
            }
        }
        /// <summary>
        /// Sets the remove/delete button's caption displayed when the button is visible.
        /// </summary>
        [Category("Content")]
        [Description("Sets the remove/delete button's caption displayed when the button is visible.")]
        [Browsable(true)]
        public string RemoveButtonCaption
        {
            get { return barButtonItemRemove.Caption; }
            set
            {
                barButtonItemRemove.Caption = value;
                barButtonItemRemove.SuperTip = SuperTipHelper.CreateSuperTip(value);
            }
        }
        /// <summary>
        /// The caption is rendered again only when Caption is set. Changing
        /// ForceSentenceCapitalisation later has no effect until the next Caption assignment.
        /// </summary>
        private void UpdateCaption()
        {
            if (ForceSentenceCapitalisation)
            {
                // The pattern matches whitespace followed by one non-space character. Lower-casing
                // the whole match lowers the first letter of every word except the first, so
                // "Mining Blocks List" becomes "Mining blocks list".
                Regex wordCheck = new Regex(@"\s\S");
                // Only the first letter of each later word is lowered; capitals inside a word are
                // kept, so "Show ABC" becomes "Show aBC".
                barLabelCaption.Caption = wordCheck.Replace(_Caption, m => m.Value.ToLower());
            }
            else
            {
                barLabelCaption.Caption = _Caption;
            }
        }
        /// <summary>
        /// Determines if the caption button is visible.
        /// </summary>
        [Category("Content")]
        [Description("Determines if the caption button is visible.")]
        [Browsable(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowCaption
        {
            get { return IsBarItemVisible(barLabelCaption); }
            set { SetBarItemVisible(barLabelCaption, value); }
        }

        /// <summary>
        /// Determines if the add button is visible.
        /// </summary>
        [Category("Content")]
        [Description("Determines if the add button is visible.")]
        [Browsable(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowAddButton
        {
            get { return IsBarItemVisible(barButtonItemAdd); }
            set { SetBarItemVisible(barButtonItemAdd, value); }
        }
        /// <summary>
        /// Determines if the remove button is visible.
        /// </summary>
        [Category("Content")]
        [Description("Determines if the remove button is visible.")]
        [Browsable(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowRemoveButton
        {
            get { return IsBarItemVisible(barButtonItemRemove); }
            set { SetBarItemVisible(barButtonItemRemove, value); }
        }
        /// <summary>
        /// Determines if the move up button is visible.
        /// </summary>
        [Category("Content")]
        [Description("Determines if the move up button is visible.")]
        [Browsable(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowMoveUpButton
        {
            get { return IsBarItemVisible(barButtonItemMoveUp); }
            set { SetBarItemVisible(barButtonItemMoveUp, value); }
        }
        /// <summary>
        /// Determines if the move down button is visible.
        /// </summary>
        [Category("Content")]
        [Description("Determines if the move down button is visible.")]
        [Browsable(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowMoveDownButton
        {
            get { return IsBarItemVisible(barButtonItemMoveDown); }
            set { SetBarItemVisible(barButtonItemMoveDown, value); }
        }
        /// <summary>
        /// Determines if the copy button is visible.
        /// </summary>
        [Category("Content")]
        [Description("Determines if the copy button is visible.")]
        [Browsable(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowCopyButton
        {
            get { return IsBarItemVisible(barButtonItemDuplicate); }
            set { SetBarItemVisible(barButtonItemDuplicate, value); }
        }

        /// <summary>
        /// Determines if the Comments button should be visible, if a Comments column is present.
        /// </summary>
        [Category("Content")]
        [Description("Determines if the Comments button should be visible, if a Comments column is present.")]
        [Browsable(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowCommentsButton { get; set;  }

        /// <summary>
        /// Determines if the comments button toggle down state. Manipulate this
        /// property to change the state of the toggle button and fire it's click event.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsCommentsButtonDown
        {
            get { return barButtonItemComments.Down; }
            // PerformClick runs only when the state actually differs, so assigning the current
            // value fires no click and the toggle handlers are not raised twice.
            set { if (IsCommentsButtonDown != value) barButtonItemComments.PerformClick(); }
        }

        /// <summary>
        /// Determines if the comments button is visible.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowCommentsButton
        {
            get { return AllowCommentsButton && IsBarItemVisible(barButtonItemComments); }
            // The button is shown only when AllowCommentsButton is true, whatever value is passed.
            // ActionToggleComments is raised on every set, even when visibility does not change,
            // so the host can re-sync the comment column.
            set { SetBarItemVisible(barButtonItemComments, AllowCommentsButton && value); OnActionToggleComments(this, EventArgs.Empty); }
        }
        /// <summary>
        /// Determines if the UserOrder button should be visible, if a UserOrder column is present.
        /// </summary>
        [Category("Content")]
        [Description("Determines if the UserOrder button should be visible, if a UserOrder column is present.")]
        [Browsable(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowUserOrderButton { get; set;  }

        /// <summary>
        /// Determines if the user order button toggle down state. Manipulate 
        /// this property to change the state of the toggle button and fire it's click event.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsUserOrderButtonDown
        {
            get { return barButtonItemUserOrder.Down; }
            // This uses the same guard as IsCommentsButtonDown: a click is simulated only on a
            // real change, so the check state and the ActionToggleUserOrder handler stay in step.
            set { if (IsUserOrderButtonDown != value) barButtonItemUserOrder.PerformClick(); }
        }
        
        /// <summary>
        /// Determines if the user order toggle button is visible.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowUserOrderButton
        {
            get { return AllowUserOrderButton && IsBarItemVisible(barButtonItemUserOrder); }
            // AllowUserOrderButton acts as a gate, and ActionToggleUserOrder is raised on every
            // assignment so the host can re-apply column visibility.
            set { SetBarItemVisible(barButtonItemUserOrder, AllowUserOrderButton && value); OnActionToggleUserOrder(this, EventArgs.Empty); }
        }
        /// <summary>
        /// Determines if the label shown is automatically made in to sentence case.
        /// </summary>
        [Category("Display")]
        [Description("Determines if the label shown is automatically made in to sentence case.")]
        [Browsable(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ForceSentenceCapitalisation
        {
            get { return _ForceSentenceCapitalisation; }
            set { _ForceSentenceCapitalisation = value; }
        }
        #endregion

        /// <summary>
        /// Enables a call to add a custom item to the current toolbar.
        /// </summary>
        /// <param name="name">The name of the control. This name will be given
        /// to the items name value.</param>
        /// <param name="item">The control to add to the current toolbar.</param>
        /// <param name="clickHandler">The event handler to call when a click is performed on the menu item.</param>
        /// <param name="index">The index into the toolbar to place the new item.</param>
        /// <param name="showInMenus">Determines if the control should appear in any supported controls that accept custom menu items.</param>
        /// <param name="beginGroup">Determines if the control should be the first item in a group separated from the preceding item.</param>
        public void AddCustomItem(string name, BarItem item, EventHandler clickHandler, int index, Boolean showInMenus = true, Boolean beginGroup = false)
        {
            // Names must be unique across both the ControlItem names and the bar item names,
            // because GetItem matches on either one. A clash throws before anything is added.
            if (GetItem(name) != null)
                throw (new ArgumentException("Cannot add another control of name " + name + " to toolbar."));
            // add control
            this.bar2.Manager.Items.Add(item);
            // force initialir
            this.bar2.Manager.ForceInitialize();
            // insert control
            BarItemLink linkedControl = this.bar2.ItemLinks.Insert(index, item);
            // determine if we have a seperator
            linkedControl.BeginGroup = beginGroup;
            // add to the control items collection
            controlItems.Insert(index, new ControlItem(name, item, clickHandler, showInMenus));
            // notify changes
            OnControlsChanged();
        }
 
        /// <summary>
        /// Retrieves a toolbar item given it's display caption or name.
        /// </summary>
        /// <param name="name">The item name or caption to retrieve.</param>
        /// <returns>The item found, else NULL.</returns>
        public BarItem GetItem(string name)
        {
            // The first match wins, checked in list order, against the logical name or the
            // BarItem.Name; the caption itself is not compared. Returns null when nothing matches.
            ControlItem i = controlItems.FirstOrDefault(a => a.Name == name || a.Item.Name == name);
            return (i == null) ? null : i.Item;
        }
        /// <summary>
        /// Removes the toolbar item with the specific name or caption.
        /// </summary>
        /// <param name="name">The name or caption of the toolbar item to remove.</param>
        public void RemoveItem(string name)
        {
            BarItem i = this.GetItem(name);
            if (i != null)
            {
                // Removing the item from the manager also drops its links from the bar, so the
                // toolbar and controlItems shrink together.
                bar2.Manager.Items.Remove(i);
                // The same predicate as GetItem is used, so it finds the entry whose item was just
                // removed.
                ControlItem ci = controlItems.FirstOrDefault(a => a.Name == name || a.Item.Name == name);
                if (ci != null)
                    controlItems.Remove(ci);
                OnControlsChanged();
            }
        }
        /// <summary>
        /// Retrieves the number of controls on the current toolbar.
        /// </summary>
        public Int32 ItemCount
        {
            // This counts every item registered with the bar manager, including hidden ones and
            // the caption label. It is not the count of visible buttons.
            get { return bar2.Manager.Items.Count; }
        }

        private Boolean IsBarItemVisible(BarItem item)
        {
            // Only Always counts as visible; OnlyInCustomizing and OnlyInRuntime both read as
            // hidden.
            return item.Visibility == BarItemVisibility.Always;
        }
        private void SetBarItemVisible(BarItem item, Boolean visible)
        {
            item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Creates a context menu populated with the toolbar controls on this
        /// control.
        /// </summary>
        /// <param name="menu">The menu on which to apply default toolbar
        /// control commands.</param>
        public void CreateContextMenu(DXPopupMenu menu)
        {
            // A null menu is ignored rather than throwing.
            if (menu != null)
            {
                foreach (ControlItem i in controlItems)
                {
                    // Hidden buttons and items excluded from menus are skipped. A disabled item
                    // still appears, but greyed out.
                    if (i.VisibleInMenus && i.Visible)
                    {
                        // The menu item calls the same handler the bar button does, so the menu
                        // and the toolbar behave the same. The handler's sender is the menu item,
                        // not the bar item.
                        DXMenuItem mi = new DXMenuItem(i.Caption, i.ClickHandler, i.Item.Glyph);
                        mi.Enabled = i.Enabled;
                        menu.Items.Add(mi);
                    }
                }
            }
        }
        private void OnActionAdd(Object sender, EventArgs e)
        {
            // Focus is taken first, likely so the host grid commits any open cell edit before rows
            // change.
            this.Focus();
            // A specific ActionAdd subscriber replaces the default; DefaultActionAdd runs only
            // when no ActionAdd handler is attached.
            if (ActionAdd != null)
                ActionAdd(sender, e);
            else if (DefaultActionAdd != null)
                DefaultActionAdd(sender, e);
        }
        private void OnActionRemove(Object sender, EventArgs e)
        {
            this.Focus();
            // With no remove handler attached, ActionRemoving is not raised, so no confirmation
            // prompt appears for a remove that would do nothing.
            if (ActionRemove != null || DefaultActionRemove != null)
            {
                Boolean shouldContinue = true;
                if (ActionRemoving != null)
                {
                    CancelEventArgs removeArgs = new CancelEventArgs();
                    ActionRemoving(sender, removeArgs);
                    // If any ActionRemoving subscriber sets Cancel, the removal is abandoned and
                    // neither remove event fires.
                    shouldContinue = !removeArgs.Cancel;
                }
                if (shouldContinue)
                {
                    // The same override rule as add applies: ActionRemove takes priority over
                    // DefaultActionRemove.
                    if (ActionRemove != null)
                        ActionRemove(sender, e);
                    else if (DefaultActionRemove != null)
                        DefaultActionRemove(sender, e);
                }
            }
        }
        private void OnActionMoveUp(Object sender, EventArgs e)
        {
            this.Focus();
            Boolean shouldContinue = true;
            // Unlike remove, ActionMovingUp is raised even when no ActionMoveUp handler is
            // attached.
            if (ActionMovingUp != null)
            {
                CancelEventArgs moveArgs = new CancelEventArgs();
                ActionMovingUp(sender, moveArgs);
                shouldContinue = !moveArgs.Cancel;
            }
            if (shouldContinue && ActionMoveUp != null)
                ActionMoveUp(sender, e);
        }

        private void OnActionMoveDown(Object sender, EventArgs e)
        {
            this.Focus();
            Boolean shouldContinue = true;
            // This mirrors OnActionMoveUp: a cancel from ActionMovingDown stops ActionMoveDown
            // from firing.
            if (ActionMovingDown != null)
            {
                CancelEventArgs moveArgs = new CancelEventArgs();
                ActionMovingDown(sender, moveArgs);
                shouldContinue = !moveArgs.Cancel;
            }
            if (shouldContinue && ActionMoveDown != null)
                ActionMoveDown(sender, e);
        }

        /// <summary>
        /// If the copy button is present, triggers a copy to be made of the selected row.
        /// </summary>
        public void CreateCopyOfSelected()
        {
            OnActionCopy(this, EventArgs.Empty);
        }
        /// <summary>
        /// If the delete button is present, triggers a delete to remove and selected row(s).
        /// Only call this method if the calling code has already confirmed the deletion!.
        /// </summary>
        public void DeleteSelected()
        {
            // This goes through the same ActionRemoving check as the button, so a cancelling
            // handler can still stop a remove started in code.
            OnActionRemove(this, EventArgs.Empty);
        }
        private void OnActionCopy(object sender, EventArgs e)
        {
            this.Focus();
            if (ActionCopy != null)
                ActionCopy(sender, e);
        }
        /// <summary>
        /// No Focus call is made here, so toggling columns leaves focus in the grid.
        /// </summary>
        private void OnActionToggleComments(Object sender, EventArgs e)
        {
            if (ActionToggleComments != null)
                ActionToggleComments(sender, e);
        }
        private void OnActionToggleUserOrder(Object sender, EventArgs e)
        {
            if (ActionToggleUserOrder != null)
                ActionToggleUserOrder(sender, e);
        }
        private void OnControlsChanged()
        {
            if (ControlsChanged != null)
                ControlsChanged(this, new EventArgs());
        }
        private Boolean allowEnableAdd = true;
        private Boolean allowEnableRemove = true;
        private Boolean allowEnableUp = true;
        private Boolean allowEnableDown = true;

        /// <summary>
        /// The control's own AutoSize is forced to false, so its height is kept in step with the
        /// bar by hand. This lets it grow when MultiLine wraps the bar onto more rows.
        /// </summary>
        private void standaloneBarDockControl1_SizeChanged(object sender, EventArgs e)
        {
            this.Height = this.standaloneBarDockControl1.Height;
        }
        
        private IEnumerable<Tuple<string, BarButtonItem, ControlItem>> GetToolbarCheckButtonItems(params string[] itemNames)
        {
            // Only items whose names are requested and which are check-style BarButtonItems are
            // returned. ToArray fixes the result so callers iterate a snapshot even if the toolbar
            // changes.
            return controlItems.Where(i => itemNames.Contains(i.Name)).Select(i => new { i, button = i.Item as BarButtonItem }).Where(a => a.button != null && a.button.ButtonStyle == BarButtonStyle.Check).Select(a => new Tuple<string, BarButtonItem, ControlItem>(a.i.Name, a.button, a.i)).ToArray();
        }

        /// <summary>
        /// Gets all the comment and user order XML elements. These provide the current
        /// state-of-play with the column visibility regarding these column modes.
        /// </summary>
        /// <returns>An enumerable containing XML elements</returns>
        public IEnumerable<XElement> GetLayoutXML()
        {
            string[] toolbarCheckButtonItemNames = new string[] { "ActionToggleComments", "ActionToggleUserOrder" };
            // One element is produced per toggle, named by its ControlItem name, for example
            // <ActionToggleComments checked="true" />.
            return GetToolbarCheckButtonItems(toolbarCheckButtonItemNames).Select(t => new XElement(t.Item1, new XAttribute("checked", (t.Item2.Down) ? "true" : "false"))).ToArray();
        }

        /// <summary>
        /// Sets the layout xml which was provided by GetLayoutXML.
        /// </summary>
        /// <param name="x">The XML provided by GetLayoutXml.</param>
        public void SetLayoutXML(XElement x)
        {
            if (x != null)
            {
                // Subscribers are told before any toggle is replayed, so they can prepare for the
                // click events that follow.
                OnBeforeSetLayout();

            string[] toolbarCheckButtonItemNames = new string[] { "ActionToggleComments", "ActionToggleUserOrder" };

            foreach (Tuple<string, BarButtonItem, ControlItem> t in GetToolbarCheckButtonItems(toolbarCheckButtonItemNames))
            {
                // A toggle with no element in x keeps its current state and fires no click.
                XElement c = x.Element(t.Item1);
                if (c != null)
                {
                    XAttribute a = c.Attribute("checked");
                    // A missing attribute, or any value other than exactly "true", unchecks the
                    // button.
                    t.Item2.Down = (a != null && a.Value == "true");
                    // The toggle handler is fired directly, even when Down did not change, so the
                    // host applies column visibility to match the restored state.
                    t.Item3.FireClickEvent();
                }
            }
            }
        }

        private void OnBeforeSetLayout()
        {
            if (BeforeSetLayout != null)
                BeforeSetLayout(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        BarManager barManager1;
        Bar bar2;
        BarStaticItem barLabelCaption;
        BarDockControl barDockControlTop;
        BarDockControl barDockControlBottom;
        BarDockControl barDockControlLeft;
        BarDockControl barDockControlRight;
        public BarButtonItem barButtonItemAdd;
        StandaloneBarDockControl standaloneBarDockControl1;
        BarAndDockingController barAndDockingController1;
        public BarButtonItem barButtonItemRemove;
        public BarButtonItem barButtonItemMoveUp;
        public BarButtonItem barButtonItemMoveDown;
        public BarButtonItem barButtonItemDuplicate;
        BarButtonItem barButtonItemComments;
        BarButtonItem barButtonItemUserOrder;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This pairs a logical name with a bar item and its click handler. It is the single source
        /// for lookup, menu building and layout replay.
        /// </summary>
        private class ControlItem
        {
            public ControlItem(string name, BarItem item, EventHandler clickHandler) : this(name, item, clickHandler, true) {}
            public ControlItem(string name, BarItem item, EventHandler clickHandler, Boolean visibleInMenus)
            {
                Name = name;
                Item = item;
                ClickHandler = clickHandler;
                VisibleInMenus = visibleInMenus;
                if (clickHandler != null)
                {
                    // The subscription lives as long as the bar item. Nothing here unsubscribes
                    // it, so the handler stays attached even after RemoveItem.
                    item.ItemClick += (s, e) => clickHandler(s, e);
                }
            }
            public String Name { get; set; }
            public BarItem Item { get; set; }
            public EventHandler ClickHandler { get; set; }
            public Boolean VisibleInMenus { get; set; }
            public String Caption { get { return (Item != null) ? (Item.Caption) : ""; } }
            public Boolean Visible { get { return Item.Visibility == BarItemVisibility.Always; } }
            public Boolean Enabled { get { return Item.Enabled; } }

            public void FireClickEvent()
            {
                // This throws if the item has no click handler. It is only called on the toggle
                // items, which always have one.
                this.ClickHandler(this, EventArgs.Empty);
            }
        }

        private string _Caption;
        private bool _ForceSentenceCapitalisation;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barLabelCaption = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRemove = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDuplicate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemUserOrder = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemComments = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemAdd,
            this.barButtonItemRemove,
            this.barButtonItemMoveUp,
            this.barButtonItemMoveDown,
            this.barButtonItemDuplicate,
            this.barLabelCaption,
            this.barButtonItemComments,
            this.barButtonItemUserOrder});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 11;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar2.FloatLocation = new System.Drawing.Point(576, 197);
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLabelCaption),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDuplicate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMoveUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMoveDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUserOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemComments, true)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar2.Text = "Main menu";
            // 
            // barButtonItemAdd
            // 
            this.barButtonItemAdd.Caption = "Add";
            this.barButtonItemAdd.Glyph = global::MineSched.UI.Core.Properties.Resources.add;
            this.barButtonItemAdd.Id = 0;
            this.barButtonItemAdd.Name = "barButtonItemAdd";
            SuperToolTip superToolTip1 = new SuperToolTip();
            ToolTipItem toolTipItem1 = new ToolTipItem();
            toolTipItem1.Text = "Add";
            superToolTip1.Items.Add(toolTipItem1);
            this.barButtonItemAdd.SuperTip = superToolTip1;
            // 
            // barButtonItemRemove
            // 
            this.barButtonItemRemove.Caption = "Remove";
            this.barButtonItemRemove.Glyph = global::MineSched.UI.Core.Properties.Resources.delete;
            this.barButtonItemRemove.Id = 3;
            this.barButtonItemRemove.Name = "barButtonItemRemove";
            SuperToolTip superToolTip2 = new SuperToolTip();
            ToolTipItem toolTipItem2 = new ToolTipItem();
            toolTipItem2.Text = "Remove";
            superToolTip2.Items.Add(toolTipItem2);
            this.barButtonItemRemove.SuperTip = superToolTip2;
            // 
            // barButtonItemDuplicate
            // 
            this.barButtonItemDuplicate.Caption = "Copy";
            this.barButtonItemDuplicate.Glyph = global::MineSched.UI.Core.Properties.Resources.page_copy;
            this.barButtonItemDuplicate.Id = 6;
            this.barButtonItemDuplicate.Name = "barButtonItemDuplicate";
            SuperToolTip superToolTip3 = new SuperToolTip();
            ToolTipItem toolTipItem3 = new ToolTipItem();
            toolTipItem3.Text = "Create copy";
            superToolTip3.Items.Add(toolTipItem3);
            this.barButtonItemDuplicate.SuperTip = superToolTip3;
            // 
            // barButtonItemMoveUp
            // 
            this.barButtonItemMoveUp.Caption = "Move Up";
            this.barButtonItemMoveUp.Glyph = global::MineSched.UI.Core.Properties.Resources.arrow_up;
            this.barButtonItemMoveUp.Id = 4;
            this.barButtonItemMoveUp.Name = "barButtonItemMoveUp";
            SuperToolTip superToolTip4 = new SuperToolTip();
            ToolTipItem toolTipItem4 = new ToolTipItem();
            toolTipItem4.Text = "Move up";
            superToolTip4.Items.Add(toolTipItem4);
            this.barButtonItemMoveUp.SuperTip = superToolTip4;
            // 
            // barButtonItemMoveDown
            // 
            this.barButtonItemMoveDown.Caption = "Move Down";
            this.barButtonItemMoveDown.Glyph = global::MineSched.UI.Core.Properties.Resources.arrow_down;
            this.barButtonItemMoveDown.Id = 5;
            this.barButtonItemMoveDown.Name = "barButtonItemMoveDown";
            SuperToolTip superToolTip5 = new SuperToolTip();
            ToolTipItem toolTipItem5 = new ToolTipItem();
            toolTipItem5.Text = "Move down";
            superToolTip5.Items.Add(toolTipItem5);
            this.barButtonItemMoveDown.SuperTip = superToolTip5;
            // 
            // barButtonItemUserOrder
            // 
            this.barButtonItemUserOrder.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemUserOrder.Caption = "Show user order";
            this.barButtonItemUserOrder.Glyph = global::MineSched.UI.Core.Properties.Resources.sort_order_16;
            this.barButtonItemUserOrder.Id = 9;
            this.barButtonItemUserOrder.Name = "barButtonItemUserOrder";
            SuperToolTip superToolTip7 = new SuperToolTip();
            ToolTipItem toolTipItem7 = new ToolTipItem();
            toolTipItem7.Text = "Show or hide custom sort order";
            superToolTip7.Items.Add(toolTipItem7);
            this.barButtonItemUserOrder.SuperTip = superToolTip7;
            this.barButtonItemUserOrder.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemComments
            // 
            this.barButtonItemComments.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemComments.Caption = "Show comments";
            this.barButtonItemComments.Glyph = global::MineSched.UI.Core.Properties.Resources.Comment16;
            this.barButtonItemComments.Id = 8;
            this.barButtonItemComments.Name = "barButtonItemComments";
            SuperToolTip superToolTip6 = new SuperToolTip();
            ToolTipItem toolTipItem6 = new ToolTipItem();
            toolTipItem6.Text = "Show or hide comments";
            superToolTip6.Items.Add(toolTipItem6);
            this.barButtonItemComments.SuperTip = superToolTip6;
            this.barButtonItemComments.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barLabelCaption
            // 
            this.barLabelCaption.Caption = "Caption";
            this.barLabelCaption.Id = 7;
            this.barLabelCaption.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barLabelCaption.ItemAppearance.Normal.Options.UseFont = true;
            this.barLabelCaption.Name = "barLabelCaption";
            this.barLabelCaption.TextAlignment = StringAlignment.Near;
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.AutoSize = true;
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(428, 24);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.SizeChanged += new System.EventHandler(this.standaloneBarDockControl1_SizeChanged);
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController1.PropertiesBar.BarItemHorzIndent = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(431, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 27);
            this.barDockControlBottom.Size = new System.Drawing.Size(431, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 27);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(431, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 27);
            // 
            // CommonListControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.standaloneBarDockControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CommonListControls";
            this.Size = new System.Drawing.Size(431, 27);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
