#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;

using MineSched.Model;
using MineSched.WinForms.RunTimeCustomisation;
using MineSched.Util;
using MineSched.Logic;
using MineSched.UI.DX;
using MineSched.UI.Core.Properties;

using DevExpress.XtraEditors.Controls;

#endregion

namespace MineSched.UI {
    public partial class WildcardBuilderForm : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Dialog that edits Filter as a wildcard expression over Items. Callers must set Items and
        /// Filter before the form loads, because Load dereferences both.
        /// </summary>
        public WildcardBuilderForm()
        {
            ShowWildcardAll = true;
            SortListItems = true;
            InitializeComponent();
            Icon = Resources.minesched_icon;
        }

        #region Properties

        public IDictionary<string, INamedObject> Items { get; set; }

        public ItemFilter Filter { get; set; }

        public bool ShowWildcardAll { get; set; }

        public FilterHelper.EmptyWildcardBehaviour EmptyWildcardBehaviour { get; set; }

        public IEnumerable<string> RecentItems {
            set {
                editWildcard.Properties.Items.Clear();
                editWildcard.Properties.Items.AddRange(value.ToArray());
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool SortListItems { get; set; }

        #endregion

        protected override void Dispose( bool disposing ) {
            Items = null;
            Filter = null;
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The "*" entry goes first so that it stays at the top, ahead of the sorted names. Names
        /// are made distinct so that items sharing a name show once.
        /// </summary>
        private void WildcardBuilderForm_Load( object sender, EventArgs e ) {
            listBoxAllItems.Items.Clear();
            if(ShowWildcardAll) {
                listBoxAllItems.Items.Add("*");
            }
            var names = Items.Values.Select(i => i.Name).Distinct();
            if(SortListItems) {
                names = names.OrderBy(s => s, NaturalComparer.CurrentCultureIgnoreCase);
            }
            listBoxAllItems.Items.AddRange(names.ToArray());
            editWildcard.EditValue = Filter.ToString();

            // A filter that prints as "*" is shown as an empty box rather than as the literal
            // star where an empty box means all.
            if(editWildcard.Text == "*" && EmptyWildcardBehaviour == FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll) {
                editWildcard.EditValue = "";
            }
        }

        /// <summary>
        /// WildcardToFilter takes blank or whitespace-only text as empty, so
        /// EmptyWildcardBehaviour decides what OK with an empty box selects.
        /// </summary>
        private ItemFilter EditedFilter {
            get {
                return FilterHelper.WildcardToFilter<INamedObject>(editWildcard.Text, EmptyWildcardBehaviour, Items, true);
            }
        }

        /// <summary>
        /// Rebuilds the matching list on every edit, so each keystroke refilters all of Items.
        /// </summary>
        private void editWildcard_EditValueChanged( object sender, EventArgs e ) {
            ItemFilter filter = EditedFilter;
            listBoxMatchingItems.Items.Clear();

            var names = FilterHelper.Filter(Items.Values, filter).Select(i => i.Name);
            listBoxMatchingItems.Items.AddRange(names.ToArray());
        }

        /// <summary>
        /// Each selected name is appended after a space, so repeated double-clicks build a
        /// space-separated pattern. Text that starts empty gains a leading space.
        /// </summary>
        private void listBoxAllItems_DoubleClick( object sender, EventArgs e ) {
            var sb = new StringBuilder(editWildcard.Text);
            foreach(var o in listBoxAllItems.SelectedItems) {
                sb.Append(" ");
                sb.Append(o.ToString());
            }
            editWildcard.Text = sb.ToString();
        }

        /// <summary>
        /// Filter is replaced only on OK. Cancel leaves the value the caller supplied.
        /// </summary>
        private void dialogButtonStrip1_ButtonOKClicked( object sender, EventArgs e ) {
            Filter = EditedFilter;
        }

        private void dialogButtonStrip1_ButtonCancelClicked( object sender, EventArgs e ) { }

        /// <summary>
        /// Commas that arrive by paste or assignment become spaces, the same separator the
        /// double-click handler uses.
        /// </summary>
        private void editWildcard_ParseEditValue( object sender, ConvertEditValueEventArgs e ) {
            e.Value = e.Value.ToString().Replace(",", " ");
        }

        private void editWildcard_KeyPress( object sender, KeyPressEventArgs e ) {
            if(e.KeyChar == ',') { //commas break any wildcard that uses wildcard entries, as can happen when auto-suggest is triggered.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Keys.Oemcomma is the comma key. Suppressing it here and also in KeyPress stops the comma
        /// whichever event delivers it.
        /// </summary>
        private void editWildcard_KeyDown( object sender, KeyEventArgs e ) {
            if(e.KeyValue == (int)Keys.Oemcomma) { //comma key: commas break any wildcard that uses wild card entries, as can happen when auto-suggest is triggered.
                e.SuppressKeyPress = true;
            }
        }
    }
}
