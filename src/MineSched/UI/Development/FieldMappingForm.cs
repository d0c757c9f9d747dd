/*
 * Lets the user map fields read from a centreline geometry source onto MineSched fields while the
 * source's data is previewed. On load, a reader runs on a thread-pool thread and streams segments
 * in batches, which are turned into start and end preview rows and pushed into the preview
 * control. A countdown latch of two is released once when the loader finishes and once on closing,
 * and closing waits for both. The shared stopping flag makes the reader cancel at its next
 * segment. The target field list is rebuilt when the scenario reference is set, when the preview
 * grid changes, or after user parameters are edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MineSched.Model.Development;
using MineSched.UI.DX;
using MineSched.UI.Core.Properties;
using MineSched.Util.Geometry;
using MineSched.Util.Localization;
using Field = MineSched.Model.Development.Field;
using MineSched.Util;
using MineSched.Util.Shared.Geometry;
using System.Threading;
using System.Linq;
using System.Reactive.Linq;
using MineSched.Logic;
using MineSched.Model;

namespace MineSched.UI.Development
{
	public class FieldMappingForm : DevExpress.XtraEditors.XtraForm
	{
		private readonly IGeometrySource geometrySource;
		private readonly string filenameFriendly;
		/// <summary>
		/// Created in OnLoad with a count of two: one count is released by the loader thread and
		/// one by OnFormClosing, which then waits for both.
		/// </summary>
		private CountDownLatch countDown;
		/// <summary>
		/// Set on the UI thread when closing and read on the loader thread for every segment by
		/// CheckForCancellation.
		/// </summary>
		private bool stopping;
        private ScenarioReferenceWatcher watcher;

		private System.ComponentModel.IContainer components;
		private FieldMappingControl fieldMappingControl1;
		private DialogButtonStrip dialogButtonStrip1;
		private CentrelineDataPreview centrelineDataPreview1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.Utils.ToolTipController toolTipController1;
		private DevExpress.XtraEditors.LabelControl labelFilenameInfo;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.CheckEdit checkEditImportFromStartAndEndOnly;
		private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;

		public FieldMappingForm(IGeometrySource geometrySource)
		{
			this.geometrySource = geometrySource;
			filenameFriendly = geometrySource != null ? geometrySource.RelativeAddress : string.Empty;

            watcher = new ScenarioReferenceWatcher();


			InitializeComponent();

            Icon = Resources.minesched_icon;

            labelFilenameInfo.Text = Localizer.Format(() => MineSched.UI.Properties.Resources.Development_CentrelineImport_FilenameInfo, filenameFriendly);
		}

		public string CentrelineFilename
		{
			get { return geometrySource.FinalAddress ; }
		}

        public string FriendlyCentrelineFilename
        {
            get { return filenameFriendly; }
        }

        public bool ImportOnlyFromFirstAndLastPoints
        {
            get { return checkEditImportFromStartAndEndOnly.Checked; }
        }

        public IScenarioReference ScenarioReference
        {
            get { return watcher.ScenarioReference; }
            set
            {
                watcher.ScenarioReference = value;

                // Setting the reference rebuilds the target field list immediately.
                UpdateMineSchedFields();
            }
        }

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);

            Text += " - " + FriendlyCentrelineFilename;

            stopping = false;
			countDown = new CountDownLatch(2);
			Action loader = StartLoadingPreview;
			// BeginInvoke runs the loader on a thread-pool thread, so OnLoad returns without
			// waiting for the file to be read.
			loader.BeginInvoke(null, null);
		}

		protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

			centrelineDataPreview1.RefreshGridOnCompletion = false;
			stopping = true;
			countDown.CountDown();
			// Blocks the UI thread until the loader has also counted down, which happens only
			// after ReadFile has returned.
			countDown.Await();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FieldMappings Mappings
		{
			get
			{
				var list = fieldMappingControl1.Mappings;

                // Copies the checkbox state onto the mappings object before it is returned.
                list.ImportOnlyFromFirstAndLastPoints = ImportOnlyFromFirstAndLastPoints;

				return list;
			}
			set
			{
				fieldMappingControl1.Mappings = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<string> FromFields
		{
			get { return fieldMappingControl1.FromFields; }
			set { fieldMappingControl1.FromFields = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<string> FieldsToShow
		{
			get { return fieldMappingControl1.FieldsToShow; }
			set { fieldMappingControl1.FieldsToShow = value; }
		}

		private void StartLoadingPreview()
		{
			using (StringFileReader reader = new StringFileReader())
			{
				// Do runs the check as each segment passes, so cancellation is requested on the
				// first segment read after stopping becomes true.
				var segments = reader.Segments.Do(segment => CheckForCancellation(reader.CancellationTokenSource));

				// Rx Buffer emits a batch every two seconds or once 5000 segments have gathered,
				// whichever comes first.
				segments
					.Buffer(TimeSpan.FromSeconds(2), 5000)
					.Select(ConvertSegments)
					.Subscribe(centrelineDataPreview1);

				// Any exception from ReadFile is discarded, so the countdown below is still
				// reached and closing does not wait forever.
				try
				{
					reader.ReadFile(geometrySource);
				}
				catch (Exception)
				{
				}
			}

			countDown.CountDown();
		}

		private void CheckForCancellation(CancellationTokenSource cancellationTokenSource)
		{
			if (stopping && cancellationTokenSource != null)
				cancellationTokenSource.Cancel();
		}

		private static IEnumerable<HeadingPreviewRow> ConvertSegments(IEnumerable<SegmentReference> seg)
		{
			return seg.SelectMany(ConvertSegment);
		}

		private static IEnumerable<HeadingPreviewRow> ConvertSegment(SegmentReference seg)
		{
			yield return Convert(seg, 0);
			// A one-point segment yields two rows for index 0, both labelled "Start". An empty
			// segment yields index 0 and then index -1, so it produces a "Start" row and an "End"
			// row, neither with coordinates.
			yield return Convert(seg, seg.Segment.Points.Count - 1);
		}

		private static HeadingPreviewRow Convert(SegmentReference seg, int pointIndex)
		{
			HeadingPreviewRow row = new HeadingPreviewRow();

			row.StringID = seg.StringId;
			row.SegmentID = seg.SegmentIndex.ToString();
			if (seg.Segment.Points.Count > 0)
			{
				row.X = seg.Segment.Points[pointIndex].X;
				row.Y = seg.Segment.Points[pointIndex].Y;
				row.Z = seg.Segment.Points[pointIndex].Z;

				foreach (var a in seg.Segment.Points[pointIndex].Attributes)
				{
					row[a.Key] = a.Value;
				}
			}

			// Index 0 is checked first, so it wins over "End" when the segment has one point.
			if (pointIndex == 0)
				row.Point = "Start";
			else if (pointIndex == seg.Segment.Points.Count - 1)
				row.Point = "End";
			else
				row.Point = pointIndex.ToString();

			return row;
		}

        private void ShowUserParametersDialog()
        {
            if (EditUserDefinedParametersForm.ShowDialog(this, ScenarioReference))
            {
                UpdateMineSchedFields();
            }
        }

        private void UpdateMineSchedFields()
        {
            List<Field> fields = new List<Field>();
            // With no scenario reference or no current scenario, the control receives an empty
            // list.
            if (ScenarioReference != null && ScenarioReference.CurrentScenario != null)
            {
                fields.AddRange(Field.ALL_FIELDS);
                foreach (var userParam in ScenarioReference.CurrentScenario.ScheduleDefinition.UserDefinedParameters)
                {
                    // Unnamed user parameters are skipped, and duplicate names are not filtered
                    // out.
                    if (!string.IsNullOrEmpty(userParam.Name))
                    {
                        fields.Add(new Field(userParam.Name));
                    }
                }
            }
            
            fieldMappingControl1.ToFields = fields;
        }

        private void dialogButtonStrip1_ButtonClicked(object sender, System.EventArgs e)
        {
            var button = sender as StripButton;
            // Only the button tagged "userparams" is handled here. OK and Cancel carry
            // DialogResult values instead.
            if (button != null && button.Tag == "userparams")
            {
                ShowUserParametersDialog();
            }                
        }

        private void centrelineDataPreview1_GridViewChanged(object sender, System.EventArgs e)
        {
            UpdateMineSchedFields();
        }

		/// <summary>
		/// Creates and lays out the child controls, hooks GridViewChanged and ButtonClicked, and
		/// links the mapping control to the preview through DataPreview. It must run before the
		/// constructor sets the label text.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldMappingForm));
			StripButton stripButton1 = new StripButton();
			StripButton stripButton2 = new StripButton();
			StripButton stripButton3 = new StripButton();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.labelFilenameInfo = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkEditImportFromStartAndEndOnly = new DevExpress.XtraEditors.CheckEdit();
			this.centrelineDataPreview1 = new CentrelineDataPreview();
			this.fieldMappingControl1 = new FieldMappingControl();
			this.dialogButtonStrip1 = new DialogButtonStrip();
			this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditImportFromStartAndEndOnly.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.labelFilenameInfo);
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Name = "panelControl1";
			// 
			// labelFilenameInfo
			// 
			this.labelFilenameInfo.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelFilenameInfo.Appearance.Font")));
			this.labelFilenameInfo.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelFilenameInfo.Appearance.ForeColor")));
			resources.ApplyResources(this.labelFilenameInfo, "labelFilenameInfo");
			this.labelFilenameInfo.Name = "labelFilenameInfo";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
			this.labelControl1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl1.Appearance.ForeColor")));
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// toolTipController1
			// 
			this.toolTipController1.ShowBeak = true;
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.checkEditImportFromStartAndEndOnly);
			this.panel1.Name = "panel1";
			// 
			// checkEditImportFromStartAndEndOnly
			// 
			resources.ApplyResources(this.checkEditImportFromStartAndEndOnly, "checkEditImportFromStartAndEndOnly");
			this.checkEditImportFromStartAndEndOnly.Name = "checkEditImportFromStartAndEndOnly";
			this.checkEditImportFromStartAndEndOnly.Properties.Caption = resources.GetString("checkEditImportFromStartAndEndOnly.Properties.Caption");
			// 
			// centrelineDataPreview1
			// 
			resources.ApplyResources(this.centrelineDataPreview1, "centrelineDataPreview1");
			this.centrelineDataPreview1.Name = "centrelineDataPreview1";
			this.centrelineDataPreview1.GridViewChanged += new System.EventHandler(this.centrelineDataPreview1_GridViewChanged);
			// 
			// fieldMappingControl1
			// 
			this.fieldMappingControl1.DataPreview = this.centrelineDataPreview1;
			resources.ApplyResources(this.fieldMappingControl1, "fieldMappingControl1");
			this.fieldMappingControl1.Name = "fieldMappingControl1";
			// 
			// dialogButtonStrip1
			// 
			resources.ApplyResources(this.dialogButtonStrip1, "dialogButtonStrip1");
			stripButton1.Alignment = StripButtonAlignment.Left;
			stripButton1.Caption = "Add user defined parameters";
			stripButton1.Result = System.Windows.Forms.DialogResult.None;
			stripButton1.Tag = "userparams";
			stripButton2.Caption = "OK";
			stripButton2.Result = System.Windows.Forms.DialogResult.OK;
			stripButton3.Caption = "Cancel";
			stripButton3.Result = System.Windows.Forms.DialogResult.Cancel;
			this.dialogButtonStrip1.Buttons.AddRange(new StripButton[] {
				stripButton1,
				stripButton2,
				stripButton3});
			this.dialogButtonStrip1.Name = "dialogButtonStrip1";
			this.dialogButtonStrip1.UseDefaultButtons = false;
			this.dialogButtonStrip1.ButtonClicked += new System.EventHandler(this.dialogButtonStrip1_ButtonClicked);
			// 
			// runtimeResourceComponent1
			// 
			this.runtimeResourceComponent1.ParentControl = this;
			this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
			// 
			// FieldMappingForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.centrelineDataPreview1);
			this.Controls.Add(this.fieldMappingControl1);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.dialogButtonStrip1);
			this.Name = "FieldMappingForm";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditImportFromStartAndEndOnly.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
