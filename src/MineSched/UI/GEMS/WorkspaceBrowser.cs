/*
 * Shows the workspaces of a GEMS project in a modal list and returns the one the user picks,
 * optionally with chosen header-table keys. The constructor puts a loading placeholder in the
 * list. OnShown then pumps messages so the placeholder paints, and calls LoadWorkspaces, which
 * reads GemsWorkspaceCache, filters by the requested type flags and adds one item and one icon per
 * workspace. OK or a double-click runs OpenWorkspaceRecords, which fills the Selected* properties
 * and closes with DialogResult.OK. Refresh invalidates the cache for the project path before
 * reloading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.UI.Utils;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry.GEMS;
using MineSched.WinForms.RunTimeCustomisation;
using SharedGeometryModelWrapper;
using SharedGeometryModelWrapper.Gems;

namespace MineSched.UI.GEMS
{
	public class WorkspaceBrowser : XtraForm
	{
		private readonly string _projectFilePath;
		private readonly WorkspaceTypes _workspaceTypes;
		/// <summary>
		/// Holds one icon per listed workspace, added in the same order as the items, so item n
		/// uses image index n; it is cleared on refresh so those indexes restart at zero.
		/// </summary>
		private readonly ImageList _workspaceImageList = new ImageList();
		/// <summary>
		/// When true, picking a workspace opens a record browser over its header table. When false,
		/// _selectAllWorkspaceHeaderRecords decides whether every row key is returned. The
		/// constructor always overwrites both initial values.
		/// </summary>
		private readonly bool _showWorkspaceHeaderRecords = true;
		private readonly bool _selectAllWorkspaceHeaderRecords = false;
		private readonly bool _multiSelectRecords;

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private RuntimeResourceComponent runtimeResourceComponent1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private DevExpress.XtraEditors.SimpleButton butCancel;
		private DevExpress.XtraEditors.SimpleButton butOK;
		private DevExpress.XtraEditors.SimpleButton butRefresh;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.ListView workspaceListView;

		public WorkspaceBrowser(string projectFilePath, WorkspaceTypes workspaceTypes, bool showWorkspaceHeaderRecords, bool selectAllWorkspaceHeaderRecords, bool multiSelectRecords)
		{
			_projectFilePath = projectFilePath;
			_multiSelectRecords = multiSelectRecords;
			//
			// Required for Windows Form Designer support
			//
			FormBorderStyle = FormBorderStyle.FixedDialog;
			_workspaceTypes = workspaceTypes;
			_showWorkspaceHeaderRecords = showWorkspaceHeaderRecords;
			_selectAllWorkspaceHeaderRecords = selectAllWorkspaceHeaderRecords;
			InitializeComponent();
			Properties.Resources.GEMS_Polyline.MakeTransparent();
			Icon = MineSched.UI.Core.Properties.Resources.minesched_icon;
			// Placeholder text item with no Tag, so OpenWorkspaceRecords ignores it if it is
			// chosen; LoadWorkspaces clears it once workspaces arrive.
			workspaceListView.Items.Add(Localizer.Format(() => Properties.Resources.Message_Loading));
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			//Need to kick in a DoEvents so the listbox has a chance to display.
			Application.DoEvents();
			LoadWorkspaces();
		}

		private void LoadWorkspaces()
		{
			//Cache the geometry (and thus the workspaces), as probe them to see if their is anything at that url.
			IEnumerable<Workspace> workspaces;
			using (new WaitCursor())
			{
				try
				{
					workspaces = GemsWorkspaceCache.GetCachedWorkspaces(_projectFilePath);
				}
				catch (GeometryException geometryException)
				{
					VistaDialog.ShowError(Localizer.Format(() => Properties.Resources.WorkspaceBrowser_Error_Gems), geometryException.Message);
					DialogResult = DialogResult.Cancel;
					return;
				}
			}

			// A null result returns before the list is cleared, so the loading placeholder stays
			// in place.
			if (workspaces == null)
			{
				return;
			}

			workspaceListView.Items.Clear();

			// A zero flag set means no filter; otherwise only workspaces whose type and subtype
			// pass WorkspaceTypes.Contains are kept.
			if (_workspaceTypes != 0)
			{
				workspaces = workspaces.Where(w => _workspaceTypes.Contains(w.Type, w.Subtype));
			}

			// i tracks the image index: each item gets index i and the matching icon is appended
			// in the same iteration. The key is the URL, the text is the name, and the Tag carries
			// the Workspace that OpenWorkspaceRecords reads back.
			int i = 0;
			workspaces.ToList().ForEach(w =>
				{
					workspaceListView.Items.Add(w.Url.ToString(CultureInfo.InvariantCulture), w.Name, i++).Tag = w;
					_workspaceImageList.Images.Add(GetWorkspaceImage(w.Type, w.Subtype));
				});
			workspaceListView.SmallImageList = _workspaceImageList;
		}

		/// <summary>
		/// Unlisted workspace types fall back to the polyline icon, and a polyline type with a
		/// polygon subtype gets the polygon icon.
		/// </summary>
		private static Bitmap GetWorkspaceImage(WorkspaceType workspaceType, WorkspaceSubtype workspaceSubtype)
		{
			Bitmap bitmap = Properties.Resources.GEMS_Polyline;

			switch (workspaceType)
			{
				case WorkspaceType.TYPE_POINT:
					bitmap = Properties.Resources.GEMS_Point;
					break;
				case WorkspaceType.TYPE_POLYLINE:
					bitmap = workspaceSubtype.IsPolygonWorkspaceType() ? Properties.Resources.GEMS_Polygon : Properties.Resources.GEMS_Polyline;
					break;
				case WorkspaceType.TYPE_TIN:
					bitmap = Properties.Resources.GEMS_Tin;
					break;
				case WorkspaceType.TYPE_BLOCKMODEL_V54:
				case WorkspaceType.TYPE_BLOCKMODEL:
				case WorkspaceType.TYPE_BLOCKS:
					bitmap = Properties.Resources.GEMS_BlockModel;
					break;
				case WorkspaceType.TYPE_POINTAREA:
					bitmap = Properties.Resources.GEMS_Pointarea;
					break;
				case WorkspaceType.TYPE_TUNNEL:
					bitmap = Properties.Resources.GEMS_Tunnel;
					break;
			}
			bitmap.MakeTransparent();
			return bitmap;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			OpenWorkspaceRecords();
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void WorkspaceListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			OpenWorkspaceRecords();
		}

		public string SelectedWorkspaceUrl { get; private set; }
		/// <summary>
		/// Stays null unless the record browser returns OK or the select-all path runs.
		/// </summary>
		public int[] SelectedHeaderTablePkeys { get; private set; }

		public Workspace SelectedWorkspace { get; private set; }

		/// <summary>
		/// Only the first selected item is used, because the list allows a single selection.
		/// </summary>
		private void OpenWorkspaceRecords()
		{
			if (workspaceListView.SelectedItems.Count == 0)
			{
				return;
			}

			if (workspaceListView.SelectedItems[0].Tag is Workspace workspace)
			{
				// SelectedWorkspace is set before the empty-table check, so it keeps this
				// workspace even if the warning keeps the dialog open.
				SelectedWorkspace = workspace;
				if (_showWorkspaceHeaderRecords)
				{
					if (workspace.HeaderTable == null || workspace.HeaderTable.Rows.Count == 0)
					{
						MessageBox.Show(Resources.Workspace_Empty, Resources.Workspace_Empty_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
				SelectedWorkspaceUrl = workspace.Url;

				if (_showWorkspaceHeaderRecords)
				{
					var recordBrowser = new WorkspaceRecordBrowser(workspace.HeaderTable, _multiSelectRecords, workspace.Type);
					recordBrowser.Text = string.Format("{0} - {1}", recordBrowser.Text, workspace.Name);

					// If the record browser is cancelled, this dialog stays open so another
					// workspace can be picked.
					if (recordBrowser.ShowDialog(this) == DialogResult.OK)
					{
						SelectedHeaderTablePkeys = recordBrowser.SelectedHeaderTablePkeys;
						this.DialogResult = DialogResult.OK;
						Close();
						return;
					}
				}
				else
				{
					if (_selectAllWorkspaceHeaderRecords && workspace.HeaderTable != null)
					{
						int[] intKeys = new int[workspace.HeaderTable.Rows.Count];
						for (int i = 0; i < intKeys.Length; i++)
						{
							// Reads the Index_PK column in row order; for example, a three-row
							// table gives a three-element key array.
							intKeys[i] = (int) workspace.HeaderTable.Rows[i]["Index_PK"];
						}
						SelectedHeaderTablePkeys = intKeys;
					}

					this.DialogResult = DialogResult.OK;
					Close();
				}
			}
		}

		private void butRefresh_Click(object sender, EventArgs e)
		{
			// Clears the images together with the items so that the indexes assigned by
			// LoadWorkspaces start again at zero. Each DoEvents lets the cleared list, and then
			// the placeholder, paint before the blocking reload.
			workspaceListView.Items.Clear();
			_workspaceImageList.Images.Clear();
			Application.DoEvents();
			workspaceListView.Items.Add(Localizer.Format(() => Resources.Message_Loading));
			Application.DoEvents();
			// Drops the cached workspaces so GetCachedWorkspaces reads the project again instead
			// of returning the earlier result.
			GemsWorkspaceCache.Invalidate(_projectFilePath);
			LoadWorkspaces();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkspaceBrowser));
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.runtimeResourceComponent1 = new RuntimeResourceComponent(this.components);
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.butCancel = new DevExpress.XtraEditors.SimpleButton();
			this.butOK = new DevExpress.XtraEditors.SimpleButton();
			this.butRefresh = new DevExpress.XtraEditors.SimpleButton();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.workspaceListView = new System.Windows.Forms.ListView();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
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
			// runtimeResourceComponent1
			// 
			this.runtimeResourceComponent1.ParentControl = this;
			this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.butCancel);
			this.flowLayoutPanel1.Controls.Add(this.butOK);
			this.flowLayoutPanel1.Controls.Add(this.butRefresh);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 405);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.MaximumSize = new System.Drawing.Size(2000, 29);
			this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(200, 29);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.flowLayoutPanel1.Size = new System.Drawing.Size(568, 29);
			this.flowLayoutPanel1.TabIndex = 2;
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(490, 3);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 0;
			this.butCancel.Text = "Cancel";
			this.butCancel.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(409, 3);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// butRefresh
			// 
			this.butRefresh.Image = ((System.Drawing.Image)(resources.GetObject("butRefresh.Image")));
			this.butRefresh.Location = new System.Drawing.Point(380, 3);
			this.butRefresh.Name = "butRefresh";
			this.butRefresh.Size = new System.Drawing.Size(23, 23);
			this.butRefresh.TabIndex = 2;
			this.butRefresh.ToolTip = "Refresh Workspaces";
			this.butRefresh.Click += new System.EventHandler(this.butRefresh_Click);
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.Controls.Add(this.workspaceListView);
			this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 2);
			this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new System.Drawing.Size(565, 403);
			this.flowLayoutPanel2.TabIndex = 3;
			// 
			// workspaceListView
			// 
			this.workspaceListView.Alignment = System.Windows.Forms.ListViewAlignment.Left;
			this.workspaceListView.Location = new System.Drawing.Point(0, 0);
			this.workspaceListView.Margin = new System.Windows.Forms.Padding(0);
			this.workspaceListView.MultiSelect = false;
			this.workspaceListView.Name = "workspaceListView";
			this.workspaceListView.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.workspaceListView.Size = new System.Drawing.Size(562, 403);
			this.workspaceListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.workspaceListView.TabIndex = 3;
			this.workspaceListView.UseCompatibleStateImageBehavior = false;
			this.workspaceListView.View = System.Windows.Forms.View.List;
			// 
			// WorkspaceBrowser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(571, 434);
			this.Controls.Add(this.flowLayoutPanel2);
			this.Controls.Add(this.flowLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WorkspaceBrowser";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Workspace Browser";
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
