/*
 * A DevExpress date editor whose value is a list of scheduling events rather than a single date.
 * The repository item holds the settings and conversions. The DateEventEdit control handles
 * typing, the popup calendar and an extra button that opens an event-builder dialog. Dates, text
 * and lists all pass through ConvertToEventList, and '*' and '?' are removed from both typed and
 * parsed text. BuildingEvent handlers supply the scenario and locations for the dialog and for
 * fallback dates, and a static last-picked date is shared by all editors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using MineSched.Model;
using MineSched.Util.Localization;

namespace MineSched.UI.DX.Editors
{
    [UserRepositoryItem("RegisterDateEventEdit")]
    public class RepositoryItemDateEventEdit : RepositoryItemDateEdit
    {
        /// <summary>
        /// Both classes return this key from EditorTypeName, and it is the name the editor is
        /// registered under, so the three uses must stay equal.
        /// </summary>
        public const string DateEventEditName = "DateEventEdit";

        /// <summary>
        /// Raised before the builder dialog opens and when a fallback date is needed; handlers fill
        /// in the scenario, locations or Cancel on the args.
        /// </summary>
        public event EventHandler<BuildingEventEventArgs> BuildingEvent;

        static RepositoryItemDateEventEdit()
        {
            RegisterDateEventEdit();
        }

        /// <summary>
        /// Static, so a date accepted in any editor's calendar becomes the fallback date for every
        /// editor in the process.
        /// </summary>
        public static DateTime? LastPickedDate
        {
            get; set;
        }

        public RepositoryItemDateEventEdit()
        {
            // The first button becomes a calendar glyph. A second button is appended and its index
            // is stored so OnPressButton can tell it apart from the others.
            Buttons[0].Kind = ButtonPredefines.Glyph;
            Buttons[0].Image = Properties.Resources.calendar;

            EditorButton but = new EditorButton(ButtonPredefines.Close);
            but.SuperTip = SuperTipHelper.CreateSuperTip(
                    Localizer.Format(() => Properties.Resources.DateEventEdit_ButtonEdit_Tooltip));

            this.BuildDateEventActionButtonIndex = this.Buttons.Add(but);

            // Formats and the mask are cleared so free-form event text is not forced into a date
            // pattern.
            this.DisplayFormat.FormatType = FormatType.None;
            this.EditFormat.FormatType = FormatType.None;
            this.EditMask = String.Empty;
            this.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
        }

        internal void RaiseBuildingEvent(BuildingEventEventArgs args)
        {
            // The delegate is copied to a local before the null check. With no subscribers the
            // args are cancelled, which keeps the builder dialog from opening.
            EventHandler<BuildingEventEventArgs> h = this.BuildingEvent;
            if (h != null)
                h(this, args);
            else
                args.Cancel = true;
        }

        public static void RegisterDateEventEdit()
        {
            System.Drawing.Image loadedImage = null;
            // If the resource cannot be loaded, registration still goes ahead with a null image.
            try { loadedImage = Properties.Resources.calendar; }
            catch { }

            EditorRegistrationInfo.Default.Editors.Add(
                    new EditorClassInfo(
                            DateEventEditName,                                                  
                            typeof(DateEventEdit),
                            typeof(RepositoryItemDateEventEdit), 
                            typeof(PopupContainerEditViewInfo),
                            new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), 
                            true,
                            loadedImage  
                        )
                );
        }

        [Category("Behavior")]
        [Description("Gets or sets a value specifying which editor button will open the wild card builder dialog.")]
        [DefaultValue(1)]
        public virtual int BuildDateEventActionButtonIndex
        {
            get;
            set;
        }

        public override string EditorTypeName
        {
            get { return DateEventEditName; }
        }

        protected override DateTime ConvertToDateTime(object val)
        {
            // Fallback order: a list holding exactly one date-type event gives that date;
            // otherwise the last picked date; otherwise the scheduling start date of a scenario
            // supplied by a handler; otherwise the base conversion. For example, a list of two
            // events skips the first step.
            EventList evl = ConvertToEventList(val);
            if(evl != null && evl.Count == 1 && evl.Events[0].Type == SchedulingEventType.Date)
            {
                return evl.Events[0].Date;
            }

            if(LastPickedDate != null)
                return LastPickedDate.Value;

            BuildingEventEventArgs args = new BuildingEventEventArgs();            
            RaiseBuildingEvent(args);
            if (args.Scenario != null)
                return args.Scenario.ScheduleDefinition.SchedulingStartDate;

            return base.ConvertToDateTime(val);
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemDateEventEdit source = item as RepositoryItemDateEventEdit;
                if (source == null)
                    return;

                // Handlers are carried over so copies of this item still reach the same
                // subscribers.
                BuildingEvent = source.BuildingEvent;
            }
            finally
            {
                EndUpdate();
            }
        }

        protected override void RaiseParseEditValue(ConvertEditValueEventArgs e)
        {
            // The event list is built from the raw value before the base call. It then replaces
            // whatever the base put in e.Value, and the args are marked handled, so the stored
            // edit value is an EventList, not a DateTime.
            var evl = ConvertToEventList(e.Value);            
            
            base.RaiseParseEditValue(e);

            e.Value = evl;
            e.Handled = true;
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        /// <summary>
        /// Strips every '*' and '?', so "Q1*?" becomes "Q1". Callers pass only values already
        /// tested as String, so text is non-null.
        /// </summary>
        internal static String MakeSafeString(String text)
        {
            return text.Replace("*", "").Replace("?", "");
        }

        internal static EventList ConvertToEventList(object value)
        {
            // A DateTime becomes a one-event list and an EventList is returned as is. A string is
            // parsed after wildcard removal, any other object is parsed from its ToString without
            // removal, and null gives null.
            if (value is DateTime)
            {
                return new EventList { SchedulingEvent.FromDate((DateTime)value) };                
            }
            else if (value is EventList)
            {
                return value as EventList;
            }
            else if (value is String)
            {
                return EventList.Parse(MakeSafeString((String)value));
            }
            else if(value != null)
            {
                return EventList.Parse(value.ToString());
            }

            return null;
        }
    }

    [ToolboxItem(false)]
    public class DateEventEdit : DateEdit
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The static constructor of either type triggers registration, so the editor is registered
        /// whichever class is used first.
        /// </summary>
        static DateEventEdit()
        {
            RepositoryItemDateEventEdit.RegisterDateEventEdit();
        }

        public override string EditorTypeName
        {
            get { return RepositoryItemDateEventEdit.DateEventEditName; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDateEventEdit Properties
        {
            get { return base.Properties as RepositoryItemDateEventEdit; }
        }

        public DateEventEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the EventList set in RaiseParseEditValue unchanged instead of letting the base
        /// extract a date from it.
        /// </summary>
        protected override object ExtractParsedValue(ConvertEditValueEventArgs e)
        {
            return e.Value;
        }

        protected override void ParseEditorValue()
        {
            if (EditValue is String)
            {
                EditValue = RepositoryItemDateEventEdit.MakeSafeString((String)EditValue);
            }

            base.ParseEditorValue();
        }

        protected override void OnPopupClosing(CloseUpEventArgs e)
        {
            // Only accepted DateTime values are remembered; an EventList coming back from the
            // builder dialog leaves LastPickedDate unchanged.
            if(e.AcceptValue && e.Value is DateTime)
            {
                RepositoryItemDateEventEdit.LastPickedDate = (DateTime)e.Value;
            }

            base.OnPopupClosing(e);
        }

        public EventList EventList
        {
            get { return RepositoryItemDateEventEdit.ConvertToEventList(this.EditValue); }            
        }       

        protected override void OnPressButton(DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs e)
        {
            // The builder button passes the current value as an EventList. A handler may cancel,
            // or may supply the scenario, location filter and locations the dialog needs.
            if (e.Button.Index == Properties.BuildDateEventActionButtonIndex)
            {                
                BuildingEventEventArgs args = new BuildingEventEventArgs();
                args.Value = EventList;

                Properties.RaiseBuildingEvent(args);

                if (!args.Cancel)
                {
                    using (DateEventBuilderForm dialog = new DateEventBuilderForm(args.Scenario, args.LocationFilter, args.Locations))
                    {                        
                        dialog.EditedEventList = args.Value;

                        if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)                            
                        {
                            var newVal = dialog.ResultEventList;

                            // The dialog result goes through OnPopupClosing as if a popup had
                            // closed, and the value is set only if it is still accepted.
                            // OnPopupClosed runs whether or not OK was chosen.
                            var evt = new CloseUpEventArgs(newVal);
                            OnPopupClosing(evt);
                            if(evt.AcceptValue)
                                EditValue = newVal;
                        }
                        OnPopupClosed(PopupCloseMode.Normal);
                    }
                }                
            }
            else
            {
                base.OnPressButton(e);
            }
        }

        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Matches MakeSafeString, so wildcards are kept out of both typed keys and parsed
            // text.
            if (e.KeyChar == '*' || e.KeyChar == '?') 
                e.Handled = true; //ignore wildcard characters
            else
            {
                base.OnKeyPress(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
