using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

using MineSched.Logic.DataPresentation;
using MineSched.UI.Production.ScheduleDashboard.Parts;

namespace MineSched.UI.DX.DataPresentation {

    /// <summary>
    /// Base report that displays the data described by a ReportDefinition.
    /// </summary>
	public class DataProviderReport : CSVReportBasePart {

        /// <summary>
        /// ReportDefinition that is currently being displayed by this report
        /// </summary>
        private ReportDefinition reportDefinition = null;


		public DataProviderReport() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        public DataTable ReportDataTable {
            get { 
                return base.DataSource as DataTable; 
            }
            set {
                DataSource = value;
            }
        }

        /// <summary>
        /// Update the data that is displayed in this report to match the given provider.
        /// The grid layout will not be changed.
        /// </summary>
        public virtual void UpdateDetailReportData(SummaryDataProvider provider) {
            // Subclasses must override this and must not call the base version.
            throw new NotImplementedException("UpdateDetailReportData() must be overridden in all subclasses of DataProviderReport");
        }

		/// <summary>
		/// Get/set the ReportDefinition that this report is to display.  The ReportDefinition
		/// will be checked to ensure it's of the correct type.  Setting this will 
        /// load the grid layout into the report's dataset.
		/// </summary>
        internal ReportDefinition ReportDefinition {
            get { return reportDefinition; }
            set {
                // Runs before anything is saved or assigned, so a definition rejected by the
                // subclass leaves the current definition and its layout unchanged. A null value is
                // also passed here, so overrides must accept null.
                VerifyReportDefinitionType(value);
                if (ReportDefinition != null) {
                    // Only saved when the definition has no layout yet or is being replaced by a
                    // different non-null one; reassigning the same definition that already has a
                    // layout keeps its stored layout untouched. The trailing null check is always
                    // true inside the outer if.
                    if (ReportDefinition.Layout == null || reportDefinition != value && reportDefinition != null) {
                        SaveGridLayoutToCurrentDefinition();
                    }
                }
		        // Assigned only after the old layout is saved, so the outgoing definition keeps
		        // the grid settings it was last shown with.
		        reportDefinition = value;
                UpdateReport();
            }
        }
        
		/// <summary>
		/// Update this report to be based on the given ReportDefinition
        /// using the default grid layout.
		/// </summary>
        internal XElement ApplyDefaultGridLayout(ReportDefinition def) {
            if (def != null) {
                VerifyReportDefinitionType(def);
                // Assigning the table before resetting columns lets the columns be rebuilt from
                // the new table's schema.
                ReportDataTable = def.DataTable;
                ResetReportColumns();
            }

            // Returned even when def is null, so a caller gets the grid's current settings rather
            // than null.
            return GridSettings;
        }

		/// <summary>
		/// Update the layout reference in the current report definition with the 
        /// layout info currently being used by the grid (if the definition is set).
		/// </summary>
        internal void SaveGridLayoutToCurrentDefinition() {
            if (reportDefinition != null)
                reportDefinition.Layout = GridSettings;
        }

        /// <summary>
        /// used when the ReportDefinition is set.  Updates the displayed report and 
        /// layout to match the definition.
        /// </summary>
        protected override void DoUpdateReport() {
            ApplyDefaultGridLayout(reportDefinition);
        }

        /// <summary>
        /// Hook into the grid/resource dataset loading layout
        /// </summary>
        internal void LoadGridLayoutFromCurrentDefinition() {
            if (reportDefinition != null) {
        	    GridSettings = reportDefinition.Layout;
                // Compares the stored XML text with what the grid reports back after the
                // assignment; when they differ the report is rebuilt.
                if (reportDefinition.Layout != null && reportDefinition.Layout.ToString() != GridSettings.ToString()) {
                    UpdateReport();
                }
            }
        }


        /// <summary>
        /// Called when the scenario connects.  
        /// </summary>
        protected override void OnConnectScenario() {
            base.OnConnectScenario();

            // set to empty values
            ReportDefinition = null;
            ReportDataTable = new DataTable();
        }

        /// <summary>
        /// Called when the scenario is about to disconnect.  
        /// </summary>
        protected override void OnDisconnectScenario() {
            // Done before base.OnDisconnectScenario so the layout is saved while the scenario is
            // still connected.
            ReportDefinition = null;
            ReportDataTable = new DataTable();

            base.OnDisconnectScenario();
        }

        /// <summary>
        /// Throw an exception if definition isn't of a valid type for this report
        /// </summary>
        protected virtual void VerifyReportDefinitionType(ReportDefinition definition) {
            // Subclasses must override this; the base version throws for every definition,
            // including null.
            throw new NotImplementedException("VerifyReportDefinitionType() must be overridden in all subclasses of DataProviderReport");
        }

        #region Context Menu Stuff

        /// <summary>
        /// Copy all rows in the grid.
        /// </summary>
        private void ItemCopy_Click(object sender, EventArgs e) {
            // we can't just call CopyAllToClipboard() because text alignment and column widths get messed up
            CopyToClipboard();
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem itemCopy;

		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemCopy = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemCopy});
            this.contextMenu.Name = "contextMenuStrip1";
            this.contextMenu.Size = new System.Drawing.Size(153, 48);
            // 
            // itemCopy
            // 
            this.itemCopy.Image = global::MineSched.UI.Properties.Resources.page_copy;
            this.itemCopy.Name = "itemCopy";
            this.itemCopy.Size = new System.Drawing.Size(152, 22);
            this.itemCopy.Text = "Copy data";
            this.itemCopy.Click += new System.EventHandler(this.ItemCopy_Click);
            // 
            // DataProviderReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenu;
            this.Name = "LocationDetailReport";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
