/*
 * Shows an error-report dialog that asks whether to send error details, with two collapsible
 * explanation sections and a link that reveals the log file in Explorer. Each visibility change
 * goes through UpdateVisibility, and a real change is followed by SizeDialogToFit, which makes the
 * layout control measure itself again. The content panel's SizeChanged handler then sets the
 * form's client area, so the window grows and shrinks with the sections. The file path and message
 * are stored at construction and are read later by the log-link click and OnLoad.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using MineSched.UI.Core.DX;
using DevExpress.XtraEditors;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using System.ComponentModel;
using DevExpress.XtraLayout;
using System.Diagnostics;
using DevExpress.XtraLayout.Utils;
using MineSched.UI.Core.Properties;

namespace MineSched.UI.ErrorHandling
{
    /// <summary>
    /// Button strip results are OK for "Send" and Cancel for "Don't send"; the caller reads the
    /// DialogResult.
    /// </summary>
    public class ErrorReportForm : XtraForm
    {
        /// <summary>
        /// Path handed to Explorer's /select switch; it is not checked here, and any exception from
        /// starting Explorer is caught in the click handler.
        /// </summary>
        private readonly string errorFilename;
        /// <summary>
        /// Read in OnLoad rather than the constructor, so the label text is set when the form
        /// loads.
        /// </summary>
        private readonly string unexpectedErrorMessage;
        private IContainer components;
        private Panel panelContent;
        private DialogButtonStrip dialogButtonStrip;
        private Label labelMainInstruction;
        private Label labelAdditionalInformation;        
        private MineSchedLayoutControl layoutControlContent;
        private LayoutControlGroup layoutControlGroupMain;
        private LayoutControlItem itemWhatInformation;
        private LayoutControlItem itemWhyThisError;
        private PictureBox imageDialogIcon;
        private MineSchedLinkLabel linkWhyThisError;
        private MineSchedLinkLabel linkWhatInformation;
        private LayoutControlItem itemLinkWhyThisError;
        private LayoutControlItem itemLinkWhatInformation;
        private LayoutControlGroup groupWhatInformation;
        private LabelControl labelWhyThisError;
        private LabelControl labelWhatInformation;
        private MineSchedLinkLabel linkShowLogFile;
        private LayoutControlItem itemLinkShowLogFile;
        private LabelControl labelErrorMessage;
        private LabelControl labelErrorMessageTitle;
        private LayoutControlGroup groupWhyThisError;
        private LayoutControlItem itemErrorMessageTitle;
        private LayoutControlItem itemErrorMessage;
        private WinForms.RunTimeCustomisation.RuntimeResourceComponent runTimeCustomisationComponent1;


        public ErrorReportForm(string errorFilename, string unexpectedErrorMessage)
        {
            // Must run first, because the visibility setters below read the layout groups it
            // creates.
            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
            CenterToScreen();
            // Both sections start collapsed; the links in the dialog toggle them.
            WhyThisErrorVisible = false;
            WhatInformationVisible = false;
            // Assigned after the sections collapse, which is fine because the visibility setters
            // never read these fields.
            this.errorFilename = errorFilename;
            this.unexpectedErrorMessage = unexpectedErrorMessage;
        }

        private bool WhatInformationVisible
        {
            // Only Always counts as visible; Never, or any other LayoutVisibility value, reads as
            // hidden.
            get { return groupWhatInformation.Visibility == LayoutVisibility.Always; }
            // Resizes only on a real change, so setting the same value twice does not re-measure
            // the layout.
            set { if (UpdateVisibility(groupWhatInformation, value)) SizeDialogToFit(); }
        }

        private bool WhyThisErrorVisible
        {
            get { return groupWhyThisError.Visibility == LayoutVisibility.Always; }
            set { if (UpdateVisibility(groupWhyThisError, value)) SizeDialogToFit(); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            bool showUnexpectedErrorMessage = false;
            // A null, empty or whitespace-only message hides both the title and the message rows
            // instead of showing the designer placeholder text.
            if (!string.IsNullOrWhiteSpace(unexpectedErrorMessage))
            {
                labelErrorMessage.Text = unexpectedErrorMessage;
                showUnexpectedErrorMessage = true;
            }
            // The return values are ignored here because the resize below always happens.
            UpdateVisibility(itemErrorMessageTitle, showUnexpectedErrorMessage);
            UpdateVisibility(itemErrorMessage, showUnexpectedErrorMessage);
            // Resize once after both rows have been set, since UpdateVisibility does not resize on
            // its own.
            SizeDialogToFit();
        }

        /// <summary>
        /// Returns true only when the visibility actually changed, so callers skip a resize when
        /// nothing moved.
        /// </summary>
        private static bool UpdateVisibility(BaseLayoutItem item, bool isVisible)
        {
            bool hasChanged = false;
            // Example: isVisible false maps to Never; if the item is already Never, nothing is
            // assigned and the method returns false.
            LayoutVisibility visibility = isVisible ? LayoutVisibility.Always : LayoutVisibility.Never;
            if (item.Visibility != visibility)
            {
                item.Visibility = visibility;
                hasChanged = true;
            }
            return hasChanged;
        }

        private void linkShowLogFile_Click(object sender, EventArgs e)
        {
            // Every exception is caught, so a failed launch never escapes the click event.
            try
            {
                // "/select," makes Explorer open the containing folder with the log file
                // highlighted rather than opening the file itself.
                Process.Start("explorer.exe", string.Format("/select,{0}", this.errorFilename));
            }
            catch (Exception ex)
            {
                // The exception's message is passed as the argument for the resource text.
                VistaDialog.ShowFromXML(() => DialogResources.ErrorReporting_CantOpenExplorer, new string[] { ex.Message });
            }
        }

        private void panelContent_SizeChanged(object sender, EventArgs e)
        {
            // The form's client area follows the auto-sized content panel plus the docked button
            // strip, so expanding a section also grows the window.
            ClientSize = new Size(panelContent.Width, panelContent.Height + dialogButtonStrip.Height);
        }

        private void SizeDialogToFit()
        {
            // Toggling AutoSize off then on makes the layout control measure its visible items
            // again, so the panel and the form shrink or grow to match; a single assignment of
            // true would not change anything if it is already true.
            layoutControlContent.AutoSize = false;
            layoutControlContent.AutoSize = true;
        }

        private void linkWhatInformation_Click(object sender, EventArgs e)
        {
            // Each click flips the value, so the setter always sees a real change and always
            // resizes.
            WhatInformationVisible = !WhatInformationVisible;
        }

        private void linkWhyThisError_Click(object sender, EventArgs e)
        {
            WhyThisErrorVisible = !WhyThisErrorVisible;
        }

        protected override void Dispose(bool disposing)
        {
            // Only owned components are disposed, and only when disposing is true; base.Dispose
            // runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The layout control is held to exactly 370 wide by equal minimum and maximum widths, so
        /// toggling sections changes only its height. The "what" group sits between the two link
        /// rows (y 22 to 136), and the "why" group sits below the second link (y 158). As a result,
        /// hiding a group leaves its link in place and pulls the rows below it up.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorReportForm));
            MineSched.UI.DX.StripButton stripButtonContinue = new MineSched.UI.DX.StripButton();
            MineSched.UI.DX.StripButton stripButtonStopWorking = new MineSched.UI.DX.StripButton();
            this.panelContent = new System.Windows.Forms.Panel();
            this.layoutControlContent = new MineSched.UI.DX.MineSchedLayoutControl();
            this.linkShowLogFile = new MineSched.UI.Core.DX.MineSchedLinkLabel();
            this.linkWhyThisError = new MineSched.UI.Core.DX.MineSchedLinkLabel();
            this.labelErrorMessage = new DevExpress.XtraEditors.LabelControl();
            this.labelErrorMessageTitle = new DevExpress.XtraEditors.LabelControl();
            this.labelWhyThisError = new DevExpress.XtraEditors.LabelControl();
            this.linkWhatInformation = new MineSched.UI.Core.DX.MineSchedLinkLabel();
            this.labelWhatInformation = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemLinkWhyThisError = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemLinkWhatInformation = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupWhatInformation = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemWhatInformation = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemLinkShowLogFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupWhyThisError = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemWhyThisError = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemErrorMessageTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemErrorMessage = new DevExpress.XtraLayout.LayoutControlItem();
            this.imageDialogIcon = new System.Windows.Forms.PictureBox();
            this.labelMainInstruction = new System.Windows.Forms.Label();
            this.labelAdditionalInformation = new System.Windows.Forms.Label();
            this.dialogButtonStrip = new MineSched.UI.DX.DialogButtonStrip();
            this.runTimeCustomisationComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlContent)).BeginInit();
            this.layoutControlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLinkWhyThisError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLinkWhatInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupWhatInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemWhatInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLinkShowLogFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupWhyThisError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemWhyThisError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemErrorMessageTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemErrorMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageDialogIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.AutoSize = true;
            this.panelContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelContent.BackColor = System.Drawing.Color.White;
            this.panelContent.Controls.Add(this.layoutControlContent);
            this.panelContent.Controls.Add(this.imageDialogIcon);
            this.panelContent.Controls.Add(this.labelMainInstruction);
            this.panelContent.Controls.Add(this.labelAdditionalInformation);
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.panelContent.Size = new System.Drawing.Size(457, 332);
            this.panelContent.TabIndex = 0;
            this.panelContent.SizeChanged += new System.EventHandler(this.panelContent_SizeChanged);
            // 
            // layoutControlContent
            // 
            this.layoutControlContent.AllowCustomizationMenu = false;
            this.layoutControlContent.AutoSize = true;
            this.layoutControlContent.Controls.Add(this.linkShowLogFile);
            this.layoutControlContent.Controls.Add(this.linkWhyThisError);
            this.layoutControlContent.Controls.Add(this.labelErrorMessage);
            this.layoutControlContent.Controls.Add(this.labelErrorMessageTitle);
            this.layoutControlContent.Controls.Add(this.labelWhyThisError);
            this.layoutControlContent.Controls.Add(this.linkWhatInformation);
            this.layoutControlContent.Controls.Add(this.labelWhatInformation);
            this.layoutControlContent.Location = new System.Drawing.Point(64, 72);
            this.layoutControlContent.MaximumSize = new System.Drawing.Size(370, 0);
            this.layoutControlContent.MinimumSize = new System.Drawing.Size(370, 50);
            this.layoutControlContent.Name = "layoutControlContent";
            this.layoutControlContent.Root = this.layoutControlGroupMain;
            this.layoutControlContent.Size = new System.Drawing.Size(370, 257);
            this.layoutControlContent.TabIndex = 3;
            this.layoutControlContent.Text = "layoutControl1";
            // 
            // linkShowLogFile
            // 
            this.linkShowLogFile.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 102, 204);
            this.linkShowLogFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkShowLogFile.Location = new System.Drawing.Point(295, 126);
            this.linkShowLogFile.Name = "linkShowLogFile";
            this.linkShowLogFile.Size = new System.Drawing.Size(60, 13);
            this.linkShowLogFile.StyleController = this.layoutControlContent;
            this.linkShowLogFile.TabIndex = 7;
            this.linkShowLogFile.Text = "Show log file";
            this.linkShowLogFile.Click += new System.EventHandler(this.linkShowLogFile_Click);
            // 
            // linkWhyThisError
            // 
            this.linkWhyThisError.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.linkWhyThisError.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 102, 204);
            this.linkWhyThisError.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkWhyThisError.Location = new System.Drawing.Point(10, 146);
            this.linkWhyThisError.Margin = new System.Windows.Forms.Padding(5);
            this.linkWhyThisError.Name = "linkWhyThisError";
            this.linkWhyThisError.Size = new System.Drawing.Size(150, 15);
            this.linkWhyThisError.StyleController = this.layoutControlContent;
            this.linkWhyThisError.TabIndex = 6;
            this.linkWhyThisError.Text = "Why has this error occurred?";
            this.linkWhyThisError.Click += new System.EventHandler(this.linkWhyThisError_Click);

            // 
            // labelErrorMessage
            // 
            this.labelErrorMessage.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labelErrorMessage.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelErrorMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelErrorMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelErrorMessage.Location = new System.Drawing.Point(30, 227);
            this.labelErrorMessage.Name = "labelErrorMessage";
            this.labelErrorMessage.Size = new System.Drawing.Size(330, 15);
            this.labelErrorMessage.StyleController = this.layoutControlContent;
            this.labelErrorMessage.TabIndex = 5;
            this.labelErrorMessage.Text = "Error message here";
            // 
            // labelErrorMessageTitle
            // 
            this.labelErrorMessageTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labelErrorMessageTitle.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelErrorMessageTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelErrorMessageTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelErrorMessageTitle.Location = new System.Drawing.Point(30, 205);
            this.labelErrorMessageTitle.Name = "labelErrorMessageTitle";
            this.labelErrorMessageTitle.Size = new System.Drawing.Size(330, 15);
            this.labelErrorMessageTitle.StyleController = this.layoutControlContent;
            this.labelErrorMessageTitle.TabIndex = 5;
            this.labelErrorMessageTitle.Text = "Error message:";
            // 
            // labelWhyThisError
            // 
            this.labelWhyThisError.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labelWhyThisError.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelWhyThisError.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelWhyThisError.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelWhyThisError.Location = new System.Drawing.Point(30, 165);
            this.labelWhyThisError.Name = "labelWhyThisError";
            this.labelWhyThisError.Size = new System.Drawing.Size(330, 30);
            this.labelWhyThisError.StyleController = this.layoutControlContent;
            this.labelWhyThisError.TabIndex = 5;
            this.labelWhyThisError.Text = "This was an unexpected error. We need your help to determine the cause of the pro" +
    "blem, and how to resolve it.";
            // 
            // linkWhatInformation
            // 
            this.linkWhatInformation.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.linkWhatInformation.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 102, 204);
            this.linkWhatInformation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkWhatInformation.Location = new System.Drawing.Point(10, 10);
            this.linkWhatInformation.Name = "linkWhatInformation";
            this.linkWhatInformation.Size = new System.Drawing.Size(148, 15);
            this.linkWhatInformation.StyleController = this.layoutControlContent;
            this.linkWhatInformation.TabIndex = 6;
            this.linkWhatInformation.Text = "What information is shared?";
            this.linkWhatInformation.Click += new System.EventHandler(this.linkWhatInformation_Click);
            // 
            // labelWhatInformation
            // 
            this.labelWhatInformation.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labelWhatInformation.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelWhatInformation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelWhatInformation.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.labelWhatInformation.Location = new System.Drawing.Point(30, 29);
            this.labelWhatInformation.Name = "labelWhatInformation";
            this.labelWhatInformation.Size = new System.Drawing.Size(330, 90);
            this.labelWhatInformation.StyleController = this.layoutControlContent;
            this.labelWhatInformation.TabIndex = 4;
            this.labelWhatInformation.Text = resources.GetString("labelWhatInformation.Text");
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemLinkWhyThisError,
            this.itemLinkWhatInformation,
            this.groupWhatInformation,
            this.groupWhyThisError});
            this.layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 10);
            this.layoutControlGroupMain.Size = new System.Drawing.Size(370, 257);
            this.layoutControlGroupMain.Text = "layoutControlGroupMain";
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // itemLinkWhyThisError
            // 
            this.itemLinkWhyThisError.Control = this.linkWhyThisError;
            this.itemLinkWhyThisError.CustomizationFormText = "layoutControlItem2";
            this.itemLinkWhyThisError.Location = new System.Drawing.Point(0, 136);
            this.itemLinkWhyThisError.Name = "itemLinkWhyThisError";
            this.itemLinkWhyThisError.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 2);
            this.itemLinkWhyThisError.Size = new System.Drawing.Size(360, 22);
            this.itemLinkWhyThisError.Text = "itemLinkWhyThisError";
            this.itemLinkWhyThisError.TextSize = new System.Drawing.Size(0, 0);
            this.itemLinkWhyThisError.TextToControlDistance = 0;
            this.itemLinkWhyThisError.TextVisible = false;
            // 
            // itemLinkWhatInformation
            // 
            this.itemLinkWhatInformation.Control = this.linkWhatInformation;
            this.itemLinkWhatInformation.CustomizationFormText = "layoutControlItem5";
            this.itemLinkWhatInformation.Location = new System.Drawing.Point(0, 0);
            this.itemLinkWhatInformation.Name = "itemLinkWhatInformation";
            this.itemLinkWhatInformation.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 2);
            this.itemLinkWhatInformation.Size = new System.Drawing.Size(360, 22);
            this.itemLinkWhatInformation.Text = "itemLinkWhatInformation";
            this.itemLinkWhatInformation.TextSize = new System.Drawing.Size(0, 0);
            this.itemLinkWhatInformation.TextToControlDistance = 0;
            this.itemLinkWhatInformation.TextVisible = false;
            // 
            // groupWhatInformation
            // 
            this.groupWhatInformation.CustomizationFormText = "groupWhatInformation";
            this.groupWhatInformation.GroupBordersVisible = false;
            this.groupWhatInformation.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemWhatInformation,
            this.itemLinkShowLogFile});
            this.groupWhatInformation.Location = new System.Drawing.Point(0, 22);
            this.groupWhatInformation.Name = "groupWhatInformation";
            this.groupWhatInformation.Size = new System.Drawing.Size(360, 114);
            this.groupWhatInformation.Text = "groupWhatInformation";
            // 
            // itemWhatInformation
            // 
            this.itemWhatInformation.Control = this.labelWhatInformation;
            this.itemWhatInformation.CustomizationFormText = "layoutControlItem3";
            this.itemWhatInformation.Location = new System.Drawing.Point(0, 0);
            this.itemWhatInformation.Name = "itemWhatInformation";
            this.itemWhatInformation.Padding = new DevExpress.XtraLayout.Utils.Padding(25, 5, 2, 5);
            this.itemWhatInformation.Size = new System.Drawing.Size(360, 97);
            this.itemWhatInformation.Text = "itemWhatInformation";
            this.itemWhatInformation.TextSize = new System.Drawing.Size(0, 0);
            this.itemWhatInformation.TextToControlDistance = 0;
            this.itemWhatInformation.TextVisible = false;
            // 
            // itemLinkShowLogFile
            // 
            this.itemLinkShowLogFile.Control = this.linkShowLogFile;
            this.itemLinkShowLogFile.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.itemLinkShowLogFile.CustomizationFormText = "layoutControlItem1";
            this.itemLinkShowLogFile.Location = new System.Drawing.Point(0, 97);
            this.itemLinkShowLogFile.Name = "itemLinkShowLogFile";
            this.itemLinkShowLogFile.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 10, 2, 2);
            this.itemLinkShowLogFile.Size = new System.Drawing.Size(360, 17);
            this.itemLinkShowLogFile.Text = "itemLinkShowLogFile";
            this.itemLinkShowLogFile.TextSize = new System.Drawing.Size(0, 0);
            this.itemLinkShowLogFile.TextToControlDistance = 0;
            this.itemLinkShowLogFile.TextVisible = false;
            // 
            // groupWhyThisError
            // 
            this.groupWhyThisError.CustomizationFormText = "groupWhyThisError";
            this.groupWhyThisError.GroupBordersVisible = false;
            this.groupWhyThisError.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemWhyThisError,
            this.itemErrorMessageTitle,
            this.itemErrorMessage});
            this.groupWhyThisError.Location = new System.Drawing.Point(0, 158);
            this.groupWhyThisError.Name = "groupWhyThisError";
            this.groupWhyThisError.Size = new System.Drawing.Size(360, 84);
            this.groupWhyThisError.Text = "groupWhyThisError";
            // 
            // itemWhyThisError
            // 
            this.itemWhyThisError.Control = this.labelWhyThisError;
            this.itemWhyThisError.CustomizationFormText = "layoutControlItem4";
            this.itemWhyThisError.Location = new System.Drawing.Point(0, 0);
            this.itemWhyThisError.Name = "itemWhyThisError";
            this.itemWhyThisError.Padding = new DevExpress.XtraLayout.Utils.Padding(25, 5, 2, 5);
            this.itemWhyThisError.Size = new System.Drawing.Size(360, 37);
            this.itemWhyThisError.Text = "itemWhyThisError";
            this.itemWhyThisError.TextSize = new System.Drawing.Size(0, 0);
            this.itemWhyThisError.TextToControlDistance = 0;
            this.itemWhyThisError.TextVisible = false;
            // 
            // itemErrorMessageTitle
            // 
            this.itemErrorMessageTitle.Control = this.labelErrorMessageTitle;
            this.itemErrorMessageTitle.CustomizationFormText = "itemErrorMessageTitle";
            this.itemErrorMessageTitle.Location = new System.Drawing.Point(0, 37);
            this.itemErrorMessageTitle.Name = "itemErrorMessageTitle";
            this.itemErrorMessageTitle.Padding = new DevExpress.XtraLayout.Utils.Padding(25, 5, 5, 5);
            this.itemErrorMessageTitle.Size = new System.Drawing.Size(360, 25);
            this.itemErrorMessageTitle.Text = "itemErrorMessageTitle";
            this.itemErrorMessageTitle.TextSize = new System.Drawing.Size(0, 0);
            this.itemErrorMessageTitle.TextToControlDistance = 0;
            this.itemErrorMessageTitle.TextVisible = false;
            // 
            // itemErrorMessage
            // 
            this.itemErrorMessage.Control = this.labelErrorMessage;
            this.itemErrorMessage.CustomizationFormText = "itemErrorMessage";
            this.itemErrorMessage.Location = new System.Drawing.Point(0, 62);
            this.itemErrorMessage.Name = "itemErrorMessage";
            this.itemErrorMessage.Padding = new DevExpress.XtraLayout.Utils.Padding(25, 5, 2, 5);
            this.itemErrorMessage.Size = new System.Drawing.Size(360, 22);
            this.itemErrorMessage.Text = "itemErrorMessage";
            this.itemErrorMessage.TextSize = new System.Drawing.Size(0, 0);
            this.itemErrorMessage.TextToControlDistance = 0;
            this.itemErrorMessage.TextVisible = false;
            // 
            // imageDialogIcon
            // 
            this.imageDialogIcon.Image = global::MineSched.UI.Properties.Resources.Warning48;
            this.imageDialogIcon.Location = new System.Drawing.Point(12, 9);
            this.imageDialogIcon.Name = "imageDialogIcon";
            this.imageDialogIcon.Size = new System.Drawing.Size(48, 48);
            this.imageDialogIcon.TabIndex = 2;
            this.imageDialogIcon.TabStop = false;
            // 
            // labelMainInstruction
            // 
            this.labelMainInstruction.AutoSize = true;
            this.labelMainInstruction.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMainInstruction.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.labelMainInstruction.Location = new System.Drawing.Point(70, 9);
            this.labelMainInstruction.Name = "labelMainInstruction";
            this.labelMainInstruction.Size = new System.Drawing.Size(246, 21);
            this.labelMainInstruction.TabIndex = 0;
            this.labelMainInstruction.Text = "A problem occurred in MineSched";
            // 
            // labelAdditionalInformation
            // 
            this.labelAdditionalInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAdditionalInformation.Location = new System.Drawing.Point(71, 39);
            this.labelAdditionalInformation.Name = "labelAdditionalInformation";
            this.labelAdditionalInformation.Size = new System.Drawing.Size(373, 36);
            this.labelAdditionalInformation.TabIndex = 0;
            this.labelAdditionalInformation.Text = "Use this assistant to send information and data to ZALSALOR support. This helps us " +
    "identify and fix the problem as soon as possible.";
            // 
            // dialogButtonStrip
            // 
            this.dialogButtonStrip.AutoSize = true;
            this.dialogButtonStrip.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            stripButtonContinue.Caption = "Send (Recommended)";
            stripButtonContinue.Result = System.Windows.Forms.DialogResult.OK;
            stripButtonStopWorking.Caption = "Don\'t send";
            stripButtonStopWorking.Result = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonStrip.Buttons.AddRange(new MineSched.UI.DX.StripButton[] {
            stripButtonContinue,
            stripButtonStopWorking});
            this.dialogButtonStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtonStrip.Location = new System.Drawing.Point(0, 390);
            this.dialogButtonStrip.Name = "dialogButtonStrip";
            this.dialogButtonStrip.Size = new System.Drawing.Size(458, 30);
            this.dialogButtonStrip.TabIndex = 1;
            this.dialogButtonStrip.UseDefaultButtons = false;
            // 
            // runTimeCustomisationComponent1
            // 
            this.runTimeCustomisationComponent1.ParentControl = this;
            this.runTimeCustomisationComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // ErrorReportForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(458, 420);
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.dialogButtonStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ErrorReportForm";
            this.Text = "MineSched Error Assistant";
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlContent)).EndInit();
            this.layoutControlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLinkWhyThisError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLinkWhatInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupWhatInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemWhatInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLinkShowLogFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupWhyThisError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemWhyThisError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemErrorMessageTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemErrorMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageDialogIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
