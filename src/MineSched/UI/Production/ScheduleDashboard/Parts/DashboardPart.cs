/*
 * Provides a base control for dashboard parts. It links each part to the current scenario's
 * results-range event and exposes designer-visible flags for context menu items. Subclasses supply
 * the name and data that make up the persistence string. On connect it subscribes to the range
 * event and runs the virtual range hook at once. Setting the caption raises CaptionChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MineSched;
using MineSched.Util;

namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    public class DashboardPart : ScenarioAwareControl
    {
        private IContainer components;

        #region Scenario Related Code

        protected override void OnConnectScenario()
        {
            CurrentScenario.DashboardSettings.ResultsRangeChanged += new EventHandler(DashboardSettings_ResultsRangeChanged);

            // This runs right after subscribing, so the part reflects the range already set and
            // not only later changes.
            OnResultsPeriodRangeChanged();
        }

        protected override void OnDisconnectScenario()
        {
            // A new delegate instance still detaches the handler added on connect, because
            // delegates compare equal by target and method.
            CurrentScenario.DashboardSettings.ResultsRangeChanged -= new EventHandler(DashboardSettings_ResultsRangeChanged);
        }

        void DashboardSettings_ResultsRangeChanged(object sender, EventArgs e)
        {
            // The hook runs only while a scenario is attached.
            if (CurrentScenario != null)
                OnResultsPeriodRangeChanged();
        }

        protected virtual void OnResultsPeriodRangeChanged()
        {

        }
        #endregion

        [Category("MineSched")]
        [DefaultValue(true)]
        [Description("Determines whether the default context menu is enabled for this ChartPart.")]
        public bool AllowContextMenu { get; set; }

        [DefaultValue(true)]
        [Description("Gets or sets of the customise context menu item is visible")]
        [Category("MineSched")]
        public bool CanCustomise { get; set; }

        [Category("MineSched")]
        [DefaultValue(false)]
        [Description("Gets or sets if the copy to clipboard menu item is enabled")]
        public virtual bool CanCopy { get; set; }

        [Category("MineSched")]
        [Description("Gets or sets if part can be duplicated.")]
        [DefaultValue(true)]
        public bool CanDuplicate { get; set; }


        string _Caption;
        public string Caption
        {
            get { return _Caption; }
            set
            {
                _Caption = value;
                // This fires on every assignment, even when the value is unchanged.
                OnCaptionChanged();
            }
        }

        [Description("The image shown in the dashboard tab")]
        [Category("MineSched")]
        public Image Image { get; set; }


        public event EventHandler CaptionChanged;

        protected virtual void OnCaptionChanged()
        {
            if (CaptionChanged != null)
                CaptionChanged(this, EventArgs.Empty);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string PersistData
        {
            get
            {
                return "";
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string PersistName
        {
            get
            {
                return "";
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PersistString
        {
            // The name and data are joined with a comma, so the base empty values give just ",".
            get { return string.Format("{0},{1}", PersistName, PersistData); }
        }

        public virtual void Customise()
        {

        }

        public virtual void CopyToClipboard()
        {

        }

        public DashboardPart()
        {
            InitializeComponent();
            // These values match the DefaultValue attributes, so the designer treats the starting
            // state as default and does not serialize it.
            AllowContextMenu = true;
            CanCustomise = true;
            CanCopy = false;
            CanDuplicate = true;
        }

        public bool AllowContextMenuAtPosition(Point point)
        {
            // Subclasses override the core method to block the menu at particular points; the base
            // allows it everywhere.
            return AllowContextMenuAtPositionCore(point);
        }

        protected virtual bool AllowContextMenuAtPositionCore(Point point)
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, not on the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DashboardPart));
            ((ISupportInitialize)runTimeCustomisationComponent1).BeginInit();
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "DashboardPart";
            ((ISupportInitialize)runTimeCustomisationComponent1).EndInit();
            ResumeLayout(false);
        }
    }
}
