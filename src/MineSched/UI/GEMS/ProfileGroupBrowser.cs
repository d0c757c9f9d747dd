/*
 * Shows a modal dialog that lists the profile groups ProfileLoader returns for one geometry
 * source, and hands back the one the user picks. The source constructor loads the names into
 * AllProfiles. OnLoad copies them into a sorted, single-select list and preselects a group.
 * OnShown then reports any load error and cancels. gemsError is the state these steps share: the
 * constructor or OnLoad sets it, and only OnShown reads it.
 */
using System;
using System.Collections;
using System.Linq;

namespace MineSched.UI.GEMS
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;

    using MineSched.UI.DX;
    using MineSched.UI.Properties;
    using MineSched.Util.Localization;
    using MineSched.Util.Shared.Geometry;

    using SharedGeometryModelWrapper;

    /// <summary>
    /// Dialog that lists the profile groups of one geometry source and returns the picked one in
    /// SelectedProfile.
    /// </summary>
    public class ProfileGroupBrowser : XtraForm
    {
        /// <summary>
        /// Holds a GeometryException message from loading; null or empty means OnShown does nothing
        /// extra.
        /// </summary>
        private string gemsError;
        /// <summary>
        /// Null or empty means the first item in sort order is preselected.
        /// </summary>
        private readonly string prevSelectedProfileGroup;

        /// <summary>
        /// Gets AllProfiles.
        /// </summary>
        public IEnumerable<string> AllProfiles { get; private set; }

        /// <summary>
        /// Gets SelectedProfile.
        /// </summary>
        public string SelectedProfile { get; private set; }

       public ProfileGroupBrowser()
        {
            this.InitializeComponent();
            // Set after InitializeComponent, so it overrides any border style the designer code
            // would leave.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
        }

        /// <summary>
        /// Loading happens in the constructor. A GeometryException is kept as text and the list is
        /// left empty, so OnLoad still runs and the error is reported once the form is shown.
        /// </summary>
        public ProfileGroupBrowser(string source, string prevSelectedProfileGroup)
            : this()
        {
            // Stored before loading, so it is available whether or not the load below fails.
            this.prevSelectedProfileGroup = prevSelectedProfileGroup;
            try
            {
                AllProfiles = ProfileLoader.GetProfileGroups(source);
            }
            catch (GeometryException ex)
            {
                this.gemsError = ex.Message;
                AllProfiles = new List<string>();
            }

        }

        /// <summary>
        /// The on load.
        /// </summary>
        /// <param name="e">
        ///     The e.
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            // The previous cursor is restored in finally, even if filling the list throws.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                foreach (string profile in AllProfiles)
                {
                    this.ProfileGroupListView.Items.Add(profile);
                }

                // Preselection runs only when profiles exist; with none, EnableOKButton leaves OK
                // disabled.
                if (AllProfiles.Any())
                {
                    this.SetPreviouslySelectedProfileGroup();
                }

                this.EnableOKButton();
            }
            catch (GeometryException ex)
            {
                // A GeometryException raised while filling the list is kept here too, and OnShown,
                // which runs after OnLoad, reports it.
                this.gemsError = ex.Message;
            }
            finally
            {
                Cursor.Current = cursor;
            }
            // Called after the list is filled, so Load subscribers see the populated items.
            base.OnLoad(e);
        }

        /// <summary>
        /// The on shown.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (string.IsNullOrEmpty(this.gemsError))
            {
                return;
            }

            // Setting DialogResult on a modal form closes it, so a load error shows the message
            // and then ends the dialog as cancelled.
            VistaDialog.ShowError(Localizer.Format(() => Resources.ProfileBrowser_Error_Gems), this.gemsError);
            // The error path cancels even if profiles were partly listed.
            this.DialogResult = DialogResult.Cancel;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // With nothing selected, SelectedProfile stays null and the dialog stays open.
            if (this.ProfileGroupListView.SelectedItems.Count == 0)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // MultiSelect is false in the designer code, so index 0 is the only selected item.
            this.SelectedProfile = this.ProfileGroupListView.SelectedItems[0].Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void ProfileGroupListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.EnableOKButton();
        }

        private void EnableOKButton()
        {
            // OK is enabled only while an item is selected.
            this.butOK.Enabled = this.ProfileGroupListView.SelectedItems.Count > 0;
        }

        /// <summary>
        /// The loop compares against Items, which are already in ascending order, so the index
        /// found refers to the sorted list rather than to AllProfiles.
        /// </summary>
        private void SetPreviouslySelectedProfileGroup()
        {
            // Guards direct calls; OnLoad already skips this method when there are no profiles.
            if (this.ProfileGroupListView == null || this.ProfileGroupListView.Items.Count == 0)
            {
                return;
            }

            // If the previous group is not in the list, selectedItem stays 0. Because the list
            // sorts ascending, that is the first name in sort order.
            if (!string.IsNullOrEmpty(this.prevSelectedProfileGroup))
            {
                var selectedItem = 0;
                for (int i = 0; i < this.ProfileGroupListView.Items.Count; i++)
                {
                    // Match is ordinal and case-sensitive.
                    if (string.Equals(this.ProfileGroupListView.Items[i].Text, this.prevSelectedProfileGroup))
                    {
                        selectedItem = i;
                        break;
                    }
                }
                // With sorted items A, B, C, a previous group of C selects index 2, while an
                // unknown Z falls back to index 0, which is A.
                this.ProfileGroupListView.Items[selectedItem].Selected = true;
            }
            else
            {
                // The first item in sort order, not the first name ProfileLoader returned.
                this.ProfileGroupListView.Items[0].Selected = true;
            }
            // Gives the list focus so the keyboard acts on the preselected item.
            this.ProfileGroupListView.Select();
        }

        #region Boilerplate

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        ///     The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when it exists; base.Dispose still runs when it does
            // not.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.butCancel = new DevExpress.XtraEditors.SimpleButton();
            this.butOK = new DevExpress.XtraEditors.SimpleButton();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.ProfileGroupListView = new ListView();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(530, 33);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(257, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(273, 33);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.butCancel);
            this.flowLayoutPanel1.Controls.Add(this.butOK);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 443);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.MaximumSize = new System.Drawing.Size(2000, 29);
            this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(200, 29);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.flowLayoutPanel1.Size = new System.Drawing.Size(582, 29);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(504, 3);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 0;
            this.butCancel.Text = "Cancel";
            this.butCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(423, 3);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 1;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.ProfileGroupListView);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(2, 2);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(581, 443);
            this.flowLayoutPanel2.TabIndex = 7;
            // 
            // ProfileGroupListView
            // 
            this.ProfileGroupListView.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.ProfileGroupListView.Location = new System.Drawing.Point(3, 3);
            this.ProfileGroupListView.MultiSelect = false;
            this.ProfileGroupListView.Name = "ProfileGroupListView";
            this.ProfileGroupListView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ProfileGroupListView.Size = new System.Drawing.Size(574, 438);
            this.ProfileGroupListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.ProfileGroupListView.TabIndex = 6;
            this.ProfileGroupListView.UseCompatibleStateImageBehavior = false;
            this.ProfileGroupListView.View = System.Windows.Forms.View.List;
            // 
            // ProfileGroupBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 472);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProfileGroupBrowser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ProfileGroup Browser";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private FlowLayoutPanel flowLayoutPanel1;
        private SimpleButton butCancel;
        private SimpleButton butOK;
        private FlowLayoutPanel flowLayoutPanel2;
        /// <summary>
        /// The list sorts ascending and allows one selection; SetPreviouslySelectedProfileGroup and
        /// OkButton_Click both rely on these two settings.
        /// </summary>
        private ListView ProfileGroupListView;

        #endregion

        #endregion
    }
}
