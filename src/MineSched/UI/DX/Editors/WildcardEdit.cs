using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors;
using MineSched.Model;
using System.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Drawing;
using MineSched.Util;
using System.Collections;
using DevExpress.XtraEditors.Controls;
using MineSched.Reflection;
using MineSched.Util.Localization;
using MineSched.WinForms;

namespace MineSched.UI.DX.Editors
{
    /// <summary>
    /// The WildcardEdit Editor.  This is the editor itself, and retains WinForms compatability through the use of the DevExpress.XtraEditors.ComboBoxEdit class.
    /// </summary>
    /// <remarks>
    /// This editor does not inherit from the DevExpress.XtraEditors.PopupContainerEdit, just so we retain a provided of WinForms compatability.
    /// 
    /// The default EditValue for the WilcardEdit is a string, and WinForms may not be able to cast the EditValue to a valid .Net type.  As an example, see the various filters that use a WildcardEdit for the edit value, and the string editvalue works perfectly fine.
    /// </remarks>
    public class WildcardEdit : DevExpress.XtraEditors.ComboBoxEdit
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox fProperties;

        static WildcardEdit()
        {
            RepositoryItemWildcardEdit.RegisterWildcardEdit();
        }

        public WildcardEdit()
        {
            InitializeComponent();
        }

        public override string EditorTypeName
        {
            get { return RepositoryItemWildcardEdit.WildcardEditName; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemWildcardEdit Properties
        {
            get
            {
                return base.Properties as RepositoryItemWildcardEdit;
            }
        }

        public ItemFilter ItemFilter
        {
            get
            {
                // A null EditValue is treated as empty text, so the result then depends on
                // EmptyWildcardBehaviour instead of failing. Separators are normalised first, so
                // "a,b;c" reaches the parser as "a b c" when only spaces separate items.
                string wildcardText = this.EditValue != null ? Properties.ReplaceSeparators(this.EditValue.ToString()) : string.Empty;
                ItemFilter filter = null;
                if (Properties.OnlySpaceIsSeparator)
                {
                    // When only spaces separate items, the text is parsed against the current
                    // named items from DataSource, so each refresh of the fetcher can change what
                    // a token resolves to. Otherwise the whole text is kept as one raw
                    // WildcardFilter.
                    filter = FilterHelper.WildcardToFilter(wildcardText, Properties.EmptyWildcardBehaviour, FilterHelper.ToDictionary(Properties.DataSource.OfType<INamedObject>()), Properties.CaseSensitiveComparisons);
                }
                else
                {
                    filter = new WildcardFilter(wildcardText);
                }
                return filter;
            }
        }

        /// <summary>
        /// This function exposes the ParseEditorValue method.  It is accessible to WildcardEdit, and is marked as internal.
        /// </summary>
        /// <remarks>
        /// An example use of this method would be when clicking onto the properties button of the WildcardEdit, we need to parse the edit value so the builder form gets the correct value
        /// </remarks>
        internal void DoParseEditorValue()
        {
            ParseEditorValue();
        }

        /// <summary>
        /// The WilcardEdit does not support a list of values, which is why we return an ItemFilter for the EditValue.
        /// </summary>
        protected override void ParseEditorValue()
        {
            var value = this.ItemFilter;
            // Assigning EditValue only when the parsed filter is a different object avoids
            // re-entering parsing for a value that is already the stored filter; in that case the
            // base parse runs instead.
            if (!object.ReferenceEquals(this.EditValue, value))
            {
                this.EditValue = value;
            }
            else
            {
                base.ParseEditorValue();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fProperties = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // fProperties
            // 
            this.fProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fProperties.Name = "fProperties";
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).EndInit();
            this.ResumeLayout(false);
            
        }
        #endregion
    }

    /// <summary>
    /// This is the repository item for our WildcardEdit.
    /// </summary>
    /// <remarks>
    /// The RepositoryItemComboBox can have a list of values.  This way, we tell DevExpress to not auto-populate the list.  This is essential the the ParseEditorValue method, as the only way DevExpress will not try to parse an item into our EditValue _if_ the repositoryitem has a list of values to check.
    /// </remarks>
    [UserRepositoryItem("RegisterWildcardEdit")]
    public class RepositoryItemWildcardEdit : RepositoryItemComboBox
    {
        public const string WildcardEditName = "WildcardEdit";

        static RepositoryItemWildcardEdit()
        {
            RegisterWildcardEdit();
        }

        private List<INamedObject> EmptyList = new List<INamedObject>();

        public RepositoryItemWildcardEdit()
            : base()
        {
            // Both the popup query and focus entry rebuild the item list, so the drop-down
            // reflects the data source at that moment rather than when the editor was created.
            QueryPopUp += new System.ComponentModel.CancelEventHandler(RepositoryItemWildcardEdit_QueryPopUp);
            Enter += new EventHandler(RepositoryItemWildcardEdit_Enter);
            var buildWildcardButton = new EditorButton(ButtonPredefines.Plus, "Build Wildcard");                                
            // The index is captured from Buttons.Add, so RaiseButtonClick opens the builder from
            // this button even if other buttons come before it. A later Assign that replaces the
            // button collection leaves this index as copied by the base class.
            BuildWildcardActionButtonIndex = Buttons.Add(buildWildcardButton);

            // Setting all of the defaults.
            CaseSensitiveComparisons = true;
            // These defaults are meant to match the DefaultValue attributes below, so designer
            // serialization omits them; change both together.
            ShowWildcardAll = true;
            ShowWildcardNothing = true;
            ShowWildcardAllocated = false;
            ShowWildcardUnallocated = false;
            ShowWildcardAssigned = false;
            SortedNatural = false;
            OnlySpaceIsSeparator = true;
            NothingWildcardDisplayText = Localizer.Format(() => Properties.Resources.WildcardEditNothingFilter_Default);
            AllWildcardDisplayText = Localizer.Format(() => Properties.Resources.WildcardEditAllFilter_Default);
        }

        /// <summary>
        /// Gets the behaviour when the filter text is empty.
        /// </summary>
        /// <value>
        /// Determines if the filter text should be set to match everything or to be empty if the filter text is empty.
        /// </value>
        [Description("Gets or Sets the behaviour when the filter text is empty"),
        Category("Behaviour"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DefaultValue(FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll)]
        public FilterHelper.EmptyWildcardBehaviour EmptyWildcardBehaviour
        {
            get
            {
                // This has no setter and follows ShowWildcardNothing. When the Nothing choice is
                // offered, empty text means nothing; when it is hidden, empty text means
                // everything, so an empty box always stays representable.
                if (ShowWildcardNothing)
                    return FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone;
                else
                    return FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll;
            }
        }

        /// <summary>
        /// Gets or sets the behaviour if comparisons should be made in a case-sensitive manner.
        /// </summary>
        /// <value>
        /// Determines if filters should match the case of the rules or consider matching both case insensitives rules as well.
        /// </value>
        [Description("Gets or Sets the behaviour if comparisons should be made in a case-sensitive manner"),
        Category("Behaviour"),
        DefaultValue(true)]
        public bool CaseSensitiveComparisons { get; set; }

        /// <summary>
        /// Gets or Sets the Show Wildcard Nothing flag.
        /// </summary>
        /// <value>
        /// <c>true</c> the nothing wildcard will be added to the available tokens.
        /// </value>
        [Category("Behaviour"),
        DefaultValue(true),
        Description("Gets or Sets the behaviour if we should show the Nothing wildcard as an option")]
        public bool ShowWildcardNothing { get; set; }

        /// <summary>
        /// Gets or Sets the Show Wildcard All flag.
        /// </summary>
        /// <value>
        /// <c>true</c> the all (*) wildcard will be added to the available tokens.
        /// </value>
        [Category("Behaviour"),
        Description("Gets or Sets the behaviour if we should show the All wildcard as an option"),
        DefaultValue(true)]
        public bool ShowWildcardAll { get; set; }

        /// <summary>
        /// Gets or Sets the Show Wildcard Unallocated flag.
        /// </summary>
        /// <value>
        /// <c>true</c> the unallocated wildcard will be added to the available tokens.
        /// </value>
        [Category("Behaviour"),
        Description("Gets or sets the behaviour if we should show the Unallocated wildcard as an option"),
        DefaultValue(false)]
        public bool ShowWildcardUnallocated { get; set; }

        /// <summary>
        /// Gets or Sets the Show Wildcard Allocated flag.
        /// </summary>
        /// <value>
        /// <c>true</c> the allocated wildcard will be added to the available tokens.
        /// </value>
        [Category("Behaviour"),
        Description("Gets or sets the behaviour if we should show the Allocated wildcard as an option"),
        DefaultValue(false)]
        public bool ShowWildcardAllocated { get; set; }

        /// <summary>
        /// Gets or Sets the Show Wildcard Assigned flag.
        /// </summary>
        /// <value>
        /// <c>true</c> the assigned wildcard will be added to the available tokens.
        /// </value>
        [Category("Behaviour"),
        Description("Gets or sets the behaviour if we should show the Assigned wildcard as an option"),
        DefaultValue(false)]
        public bool ShowWildcardAssigned { get; set; }

        /// <summary>
        /// Gets or sets the Only Space Is Seperator flag.  If this flag is set, then commas and semi-colons are converted to whitespace.
        /// </summary>
        [Category("Behaviour"),
        Description("Gets or sets the behaviour if only the whitespace character can be used as item separator. Commas and semicolons are converted to whitespace if true."),
        DefaultValue(true)]
        public bool OnlySpaceIsSeparator { get; set; }

        /// <summary>
        /// Gets or sets the Nothing Wildcard Display Text.  This value is the string that is displayed when we see a NothingFilter.
        /// </summary>
        /// <value>
        /// The string to represent the Nothing Wildcard.  Required, defaults to "(empty)"
        /// </value>
        [Category("Behaviour"),
        Description("Gets or sets the display text to represent the Nothing wildcard, if enabled."),
        DefaultValue("(empty)")]
        public string NothingWildcardDisplayText { get; set; }

        /// <summary>
        /// Gets or sets the Assigned Wildcard Display Text.  This value is the string that is displayed when we see a AssignedFilter.
        /// </summary>
        /// <value>
        /// The string to represent the Assigned Wildcard.  Required, defaults to "(assigned)"
        /// </value>
        [Category("Behaviour"),
        Description("Gets or sets the display text to represent the Assigned wildcard, if enabled."),
        DefaultValue("(assigned)")]
        public string AssignedWildcardDisplayText { get; set; }

        /// <summary>
        /// Gets or sets the All Wildcard Display Text.  This value is the string that is displayed when we see a AllFilter.
        /// </summary>
        /// <value>
        /// The string to represent the All.  Required, defaults to "*"
        /// </value>
        [Category("Behaviour"),
        Description("Gets or sets the display text to represent the All wildcard, if enabled."),
        DefaultValue("*")]
        public string AllWildcardDisplayText { get; set; }

        /// <summary>
        /// Gets or sets the value fetcher.  We use this so we can "Dynamically" update the data source prior to displaying the form.
        /// </summary>
        /// <value>
        /// The function to call to get our new datasource
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<System.Collections.IEnumerable> DataSourceFetcher
        {
            get
            {
                return _DataSourceFetcher;
            }
            set
            {
                _DataSourceFetcher = value;
            }
        }
        /// <summary>
        /// The field for DataSourceFetcher.
        /// </summary>
        Func<System.Collections.IEnumerable> _DataSourceFetcher = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable DataSource
        {
            get
            {
                // The fetcher is called on every read, so each access may return a fresh sequence.
                // With no fetcher, a shared empty list is returned instead of null, so callers can
                // enumerate without a null check.
                if (DataSourceFetcher != null)
                    return DataSourceFetcher();
                else
                    return EmptyList;
            }
        }

        /// <summary>
        /// Gets or sets the behaviour if we should be sorting the list of items 
        /// </summary>
        [Category("Behaviour"),
        Description("Enables or disables the option to perform apply natural sort order to elements of the combo list.  Also controls sorting in wildcard builder forms shown by this editor.")]
        [DefaultValue(false)]
        public bool SortedNatural { get; set; }

        /// <summary>
        /// Gets or sets the index of Build wildcard action button.
        /// </summary>
        /// <value>The build wildcard action button index.</value>
        [Category("Behavior")]
        [Description("Gets or sets a value specifying which editor button will open the wild card builder dialog.")]
        [DefaultValue(1)]
        public virtual int BuildWildcardActionButtonIndex {get; set;}

        protected override void RaiseButtonClick(ButtonPressedEventArgs e)
        {
            // The base handlers run first, so any subscriber sees the click before the builder
            // dialog opens.
            base.RaiseButtonClick(e);
            if(e.Button.Index == BuildWildcardActionButtonIndex)
            {
                // The cast assumes this repository item only serves a WildcardEdit; any other
                // owner would throw here.
                var edit = (WildcardEdit)GetEventSender();
                ShowBuilder(edit);
            }
        }

        /// <summary>
        /// Shows the builder and performs all appropriate setup.
        /// </summary>
        /// <param name="edit">The edit window.</param>
        private void ShowBuilder(WildcardEdit edit)
        {
            // Typed text is parsed into an ItemFilter before the dialog opens, so the builder
            // starts from the current text rather than from a stale EditValue.
            edit.DoParseEditorValue();

            using(var builder = new WildcardBuilderForm())
            {
                builder.EmptyWildcardBehaviour = EmptyWildcardBehaviour;                
                builder.Items = FilterHelper.ToDictionary(edit.Properties.DataSource.OfType<INamedObject>());
                // The recent items are the same tokens the drop-down shows, converted to strings.
                builder.RecentItems = GetWildcardsForPopup(edit.Properties, edit.Properties.DataSource).Select(f => f.ToString());
                builder.ShowWildcardAll = this.ShowWildcardAll;
                builder.SortListItems = this.SortedNatural;

                // Unparsed text falls back to a case-sensitive parse in which empty text means
                // nothing, regardless of this editor's own settings.
                if (edit.EditValue is ItemFilter)
                    builder.Filter = edit.EditValue as ItemFilter;
                else builder.Filter = FilterHelper.WildcardToFilter(edit.Text, FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, builder.Items, true);
                
                if(builder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //We have to give the user an opportunity to not accept some return values.
                    var args = new CloseUpEventArgs(builder.Filter);
                    // Subscribers can reject the built filter through AcceptValue; only an
                    // accepted filter is written to EditValue.
                    RaiseCloseUp(args);
                    if (args.AcceptValue)
                        edit.EditValue = builder.Filter;
                }
                // Closed is raised with Normal mode even when the dialog is cancelled, so
                // listeners always see the builder end.
                RaiseClosed(new ClosedEventArgs(PopupCloseMode.Normal));
            }
        }

        protected override ConvertEditValueEventArgs DoParseEditValue(object val)
        {
            if (val is string)
            {
                // Only string values are normalised; ItemFilter values pass through unchanged.
                val = ReplaceSeparators((string)val);
            }
            return new DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs(val);
        }

        /// <summary>
        /// Gets the wildcards for popup.
        /// </summary>
        /// <param name="edit">The repository item whose flags decide which wildcards are shown.</param>
        /// <param name="datasource">The source of the named items.</param>
        /// <returns></returns>
        private static IEnumerable<object> GetWildcardsForPopup(RepositoryItemWildcardEdit edit, object datasource)
        {
            var list = new List<object>();
            // The order here sets the order in the drop-down: special tokens first, in this fixed
            // order, then one SpecificItemFilter per named item.
            if (edit.ShowWildcardNothing)
                list.Add(FilterHelper.Nothing);
            if (edit.ShowWildcardAll)
                list.Add(FilterHelper.All);

            if (edit.ShowWildcardAllocated)
                list.Add(new AllocatedFilter());
            if (edit.ShowWildcardUnallocated)
                list.Add(new UnallocatedFilter());
            if (edit.ShowWildcardAssigned)
                list.Add(new AssignedFilter());

            // Items from the source that are not INamedObject are silently dropped.
            var innerValues = WinFormsHelper.GetCollectionFromSource(datasource).OfType<INamedObject>();
            if(innerValues != null)
            {
                // Natural order compares numeric runs by value, so "Block2" comes before
                // "Block10". When SortedNatural is false, the source order is kept.
                if (edit.SortedNatural)
                    innerValues = innerValues.OrderBy(v => v.Name, new NaturalComparer());
                foreach (INamedObject obj in innerValues)
                {
                    list.Add(new SpecificItemFilter(obj));
                }
            }

            return list;
        }

        private void RepositoryItemWildcardEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UpdateEditorData(sender as WildcardEdit);
        }

        private void RepositoryItemWildcardEdit_Enter(object sender, EventArgs e)
        {
            UpdateEditorData(sender as WildcardEdit);
        }

        /// <summary>
        /// Updates the editor data.
        /// </summary>
        /// <param name="edit">The edit.</param>
        private static void UpdateEditorData(WildcardEdit edit)
        {
            if (edit != null)
            {
                edit.Properties.Items.Clear();
                // The list is cleared and then fully rebuilt on each popup and each focus entry,
                // so entries added by hand are lost.
                edit.Properties.Items.AddRange(GetWildcardsForPopup(edit.Properties, edit.Properties.DataSource).ToArray());
            }
        }

        public override string EditorTypeName
        {
            get { return RepositoryItemWildcardEdit.WildcardEditName; }
        }

        public static void RegisterWildcardEdit()
        {
            Image img = null;
            // A failure loading the icon must not stop editor registration, so the editor
            // registers without an image.
            try
            {
                img = Properties.Resources.minesched_icon_16;
            }catch{}
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(WildcardEditName, typeof(WildcardEdit), typeof(RepositoryItemWildcardEdit), typeof(PopupContainerEditViewInfo), new ButtonEditPainter(), true, img));
        }

        /// <summary>
        /// Replaces the separators in the text according to the OnlySpaceIsSeparator property.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string ReplaceSeparators(string value)
        {
            if (OnlySpaceIsSeparator)
            {
                // Both commas and semicolons become single spaces, so "a,,b" yields two spaces; a
                // null value throws.
                return value.Replace(',', ' ').Replace(';', ' ');
            }
            else
            {
                return value;
            }
        }

        public override void Assign(DevExpress.XtraEditors.Repository.RepositoryItem item)
        {
            // BeginUpdate and EndUpdate bracket the copy so that change notifications are batched,
            // and the finally block keeps updates balanced if the base Assign throws.
            BeginUpdate();
            try
            {
                base.Assign(item);
                var combo = item as RepositoryItemWildcardEdit;
                if (combo != null)
                {
                    // The fetcher delegate is shared rather than copied, so both repository items
                    // read the same source.
                    this.DataSourceFetcher = combo.DataSourceFetcher;
                    this.OnlySpaceIsSeparator = combo.OnlySpaceIsSeparator;
                    this.CaseSensitiveComparisons = combo.CaseSensitiveComparisons;
                    this.ShowWildcardAll = combo.ShowWildcardAll;
                    this.ShowWildcardNothing = combo.ShowWildcardNothing;
                    this.ShowWildcardAllocated = combo.ShowWildcardAllocated;
                    this.ShowWildcardAssigned = combo.ShowWildcardAssigned;
                    this.ShowWildcardUnallocated = combo.ShowWildcardUnallocated;

                    this.NothingWildcardDisplayText = combo.NothingWildcardDisplayText;
                    this.AssignedWildcardDisplayText = combo.AssignedWildcardDisplayText;
                    this.AllWildcardDisplayText = combo.AllWildcardDisplayText;

                    this.Sorted = combo.Sorted;
                    this.SortedNatural = combo.SortedNatural;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Creates the item collection.
        /// </summary>
        /// <returns>The Wildcard Item Collection.</returns>
        protected override ComboBoxItemCollection CreateItemCollection()
        {
            return new WildcardItemCollection(this);
        }

        /// <summary>
        /// A WildcardItemCollection is our ComboBoxItemCollection that shows the configured display texts for the All and Nothing wildcards.
        /// </summary>
        internal class WildcardItemCollection : DevExpress.XtraEditors.Controls.ComboBoxItemCollection
        {
            private readonly RepositoryItemWildcardEdit _Properties;

            public WildcardItemCollection(RepositoryItemWildcardEdit properties)
                : base(properties)
            {
                _Properties = properties;
            }

            public override string GetItemDescription(object item)
            {
                // All and Nothing show their configurable texts instead of their ToString output;
                // every other item uses the base description.
                if (FilterHelper.All.Equals(item))
                {
                    return _Properties.AllWildcardDisplayText;
                }
                else if(FilterHelper.Nothing.Equals(item))
                {
                    return _Properties.NothingWildcardDisplayText;
                }
                else
                {
                    return base.GetItemDescription(item);   
                }
            }
        }
    }
}
