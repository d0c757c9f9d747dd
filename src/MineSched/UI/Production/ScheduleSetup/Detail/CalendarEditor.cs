/*
 * Edits one calendar through a single BindingSource. The name, global and type editors write to
 * the calendar as they change, and the calendar's own notice that Type changed drives UpdateView,
 * which shows either the working-times editor or the holidays editor. DataSource owns the
 * subscription to the calendar's PropertyChanged, so it is the one place to swap calendars.
 * Disconnecting the scenario and disposing both set it to null. When the scenario reference
 * connects, it is passed on to both child editors.
 */
using System;
using System.Windows.Forms;
using MineSched.Model;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    /// <summary>
    /// Edits one calendar: its name, whether it applies to everything, its type, and then either its
    /// working times or its holidays, as the type says.
    /// </summary>
    public class CalendarEditor : ScenarioAwareControl
    {
        /// <summary>
        /// Backing field for DataSource; null means no calendar is shown.
        /// </summary>
        private Calendar _DataSource;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelName;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private DevExpress.XtraEditors.CheckEdit checkEditGlobal;
        private DevExpress.XtraEditors.RadioGroup radioGroupType;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private WorkingCalendarsEditor workingCalendarsEditor;
        private HolidayCalendarsEditor holidayCalendarsEditor;
        private BindingSource bindingSourceCalendar;

        public CalendarEditor()
        {
            InitializeComponent();
            // Only the two editable types are offered; an imported legacy calendar keeps its type
            // until one of them is picked.
            foreach (var type in new[] { Calendar.CalendarType.Working, Calendar.CalendarType.Holiday })
            {
                radioGroupType.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(type,
                    EnumLocalizer.GetEnumDisplayValue(type, Properties.Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, RuntimeResourceManager.Default)));
            }
            UpdateView();
        }

        /// <summary>
        /// The calendar being edited.
        /// </summary>
        public Calendar DataSource
        {
            get { return _DataSource; }
            set
            {
                // The old calendar is unsubscribed before the swap. Otherwise a calendar no longer
                // shown would keep calling UpdateView and stay attached to this control.
                if (_DataSource != null)
                {
                    _DataSource.PropertyChanged -= DataSource_PropertyChanged;
                }
                _DataSource = value;
                if (_DataSource != null)
                {
                    _DataSource.PropertyChanged += DataSource_PropertyChanged;
                    bindingSourceCalendar.DataSource = _DataSource;
                }
                else
                {
                    // Binding to the type keeps the editors' bindings while nothing is shown.
                    bindingSourceCalendar.DataSource = typeof(Calendar);
                }
                UpdateView();
            }
        }

        protected override void OnConnectScenarioReference()
        {
            // Both child editors get the same reference, whichever of them is currently shown.
            workingCalendarsEditor.ScenarioReference = ScenarioReference;
            holidayCalendarsEditor.ScenarioReference = ScenarioReference;
        }

        protected override void OnDisconnectScenario()
        {
            DataSource = null;
        }

        private void DataSource_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The type radio group writes Type on every change, so picking a type raises this
            // notice and switches the shown editor at once. Other properties need no change of
            // view.
            if (e.PropertyName == "Type")
            {
                UpdateView();
            }
        }

        /// <summary>
        /// A working calendar shows its working times, any other its holidays (imported legacy
        /// calendars keep their dates as holidays).
        /// </summary>
        private void UpdateView()
        {
            bool working = _DataSource != null && _DataSource.Type == Calendar.CalendarType.Working;
            // Both editors get their data even while hidden, so a type change only flips which one
            // is visible.
            workingCalendarsEditor.DataSource = _DataSource != null ? _DataSource.WorkingCalendar : null;
            holidayCalendarsEditor.DataSource = _DataSource != null ? _DataSource.HolidayCalendar : null;
            workingCalendarsEditor.Visible = _DataSource != null && working;
            holidayCalendarsEditor.Visible = _DataSource != null && !working;
            // With no calendar the header is disabled, so nothing can be typed into editors that
            // are bound only to the type.
            panelHeader.Enabled = _DataSource != null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting DataSource to null here removes the PropertyChanged handler from the
                // calendar.
                DataSource = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceCalendar = new BindingSource(this.components);
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.checkEditGlobal = new DevExpress.XtraEditors.CheckEdit();
            this.radioGroupType = new DevExpress.XtraEditors.RadioGroup();
            this.workingCalendarsEditor = new WorkingCalendarsEditor();
            this.holidayCalendarsEditor = new HolidayCalendarsEditor();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCalendar)).BeginInit();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSourceCalendar
            // 
            this.bindingSourceCalendar.DataSource = typeof(Calendar);
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.radioGroupType);
            this.panelHeader.Controls.Add(this.checkEditGlobal);
            this.panelHeader.Controls.Add(this.textEditName);
            this.panelHeader.Controls.Add(this.labelName);
            this.panelHeader.Dock = DockStyle.Top;
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(500, 64);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(8, 10);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name:";
            // 
            // textEditName
            // 
            this.textEditName.DataBindings.Add(new Binding("EditValue", this.bindingSourceCalendar, "Name", true, DataSourceUpdateMode.OnPropertyChanged));
            this.textEditName.Location = new System.Drawing.Point(60, 7);
            this.textEditName.Name = "textEditName";
            this.textEditName.Size = new System.Drawing.Size(200, 20);
            // 
            // checkEditGlobal
            // 
            this.checkEditGlobal.DataBindings.Add(new Binding("EditValue", this.bindingSourceCalendar, "Global", true, DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditGlobal.Location = new System.Drawing.Point(280, 7);
            this.checkEditGlobal.Name = "checkEditGlobal";
            this.checkEditGlobal.Properties.Caption = "Global";
            this.checkEditGlobal.Size = new System.Drawing.Size(120, 20);
            // 
            // radioGroupType
            // 
            this.radioGroupType.DataBindings.Add(new Binding("EditValue", this.bindingSourceCalendar, "Type", true, DataSourceUpdateMode.OnPropertyChanged));
            this.radioGroupType.Location = new System.Drawing.Point(60, 34);
            this.radioGroupType.Name = "radioGroupType";
            this.radioGroupType.Size = new System.Drawing.Size(340, 24);
            // 
            // workingCalendarsEditor
            // 
            this.workingCalendarsEditor.Dock = DockStyle.Fill;
            this.workingCalendarsEditor.Name = "workingCalendarsEditor";
            // 
            // holidayCalendarsEditor
            // 
            this.holidayCalendarsEditor.Dock = DockStyle.Fill;
            this.holidayCalendarsEditor.Name = "holidayCalendarsEditor";
            // 
            // CalendarEditor
            // 
            this.Controls.Add(this.workingCalendarsEditor);
            this.Controls.Add(this.holidayCalendarsEditor);
            this.Controls.Add(this.panelHeader);
            this.Name = "CalendarEditor";
            this.Size = new System.Drawing.Size(500, 400);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCalendar)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
