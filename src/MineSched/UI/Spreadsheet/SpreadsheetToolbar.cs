/*
 * Provides a formatting toolbar for a SpreadsheetGear WorkbookView. It copies the current
 * selection's font, size, style and alignment into its buttons, and turns each button, editor and
 * colour pick into a named, undoable command on the selected cells. Assigning the WorkbookView
 * property hooks the view's selection and scroll events and resets the sheet to 100% zoom; until a
 * view is assigned, ExecuteOnSelectedRange runs nothing. The shared _InRangeChanged flag is raised
 * while view events copy state into the editors, so the editors' change handlers do not write that
 * state back to the cells. Every cell change goes through ExecuteOnSelectedRange, which wraps the
 * action in a CustomCommand under the workbook set's lock, and the number-format split button
 * remembers its last preset through its Tag and numberFormatMap.
 */
namespace MineSched.UI.Spreadsheet
{
    #region Using

    using DevExpress.XtraBars;
    using MineSched.Logic.Spreadsheet;
    using MineSched.Model;
    using MineSched.UI.DX;
    using MineSched.UI.Properties;
    using MineSched.Util;
    using MineSched.Util.Localization;
    using MineSched.Util.Shared;
    using MineSched.Util.Shared.Geometry;
    using MineSched.UI.GEMS;
    using SpreadsheetGear;
    using SpreadsheetGear.Windows.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    #endregion

    /// <summary>
    /// Derives from ScenarioAwareControl, whose CurrentScenario and ScenarioReference supply the
    /// scenario for the date-event dialog and the working directory for the file chooser.
    /// </summary>
    public class SpreadsheetToolbar : ScenarioAwareControl
    {
        #region Fields

        /// <summary>
        /// Holds the number-format string that ApplyNumberFormat writes for each preset. It is
        /// static, so every toolbar instance shares the one map built by the static constructor.
        /// </summary>
        static Dictionary<PresetNumberFormat, string> numberFormatMap;

        /// <summary>
        /// Each popup pairs a popup container and its drop-down button with the method that
        /// receives the picked colour. Both are created once, in the constructor.
        /// </summary>
        private ColorPopup fontColorPopup;
        private ColorPopup cellColorPopup;

        /// <summary>
        /// Null until the WorkbookView property is set. SelectedRange and ExecuteOnSelectedRange
        /// treat null as nothing to do, but GetCustomColors, UpdateZoom and the zoom handler expect
        /// a view to be attached.
        /// </summary>
        private WorkbookView _WorkbookView;
        /// <summary>
        /// True only while a view event handler is copying view state into the editors. It is
        /// cleared in a finally block, so an exception there cannot leave later user edits ignored.
        /// </summary>
        private bool _InRangeChanged;

        #endregion //Fields

        #region [static] Constructor

        static SpreadsheetToolbar()
        {
            // The date patterns are read from the current culture once, when the type is
            // initialised. A culture change after that is not picked up. General maps to the empty
            // string and Text maps to "@".
            numberFormatMap = new Dictionary<PresetNumberFormat, string>()
            {
                {PresetNumberFormat.General, ""},
                {PresetNumberFormat.ShortDate, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern},
                {PresetNumberFormat.LongDate, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern},
                {PresetNumberFormat.Text, "@"}
            };

            // The counts are compared so that a new PresetNumberFormat value added without a
            // format string fails as soon as the type is first used. An exception thrown here
            // surfaces as a TypeInitializationException.
            if (numberFormatMap.Keys.Distinct().Count() != Enum.GetValues(typeof(PresetNumberFormat)).Length)
            {
                throw new Exception("All values of CellNumberFormat must have a corresponding format string.");
            }
        }

        #endregion // [static] Constructor
        #region Public Constructor/Destructor

        /// <summary>
        /// InitializeComponent must run first, because the popups and InitButtons use the bar items
        /// and containers it creates.
        /// </summary>
        public SpreadsheetToolbar()
        {
            InitializeComponent();
            // Both popups offer the active workbook's palette as custom colours. GetCustomColors
            // reads WorkbookView, so that must be set when a popup opens.
            fontColorPopup = new ColorPopup(this.popupControlContainer1, itemFontColour, ApplyFontColor, GetCustomColors);
            cellColorPopup = new ColorPopup(this.popupControlContainer2, itemCellColour, ApplyCellColor, GetCustomColors);
            InitButtons();
        }
        /// <summary>
        /// Each menu item's Tag holds its PresetNumberFormat value, which
        /// popupMenuNumberFormatsItem_ItemClick casts back.
        /// </summary>
        private void InitButtons()
        {
            // Each entry pairs a localised display name with its enum value, and the entries come
            // in the order the menu shows them; the customisation component's resource manager is
            // passed as an extra source of names.
            var values = EnumLocalizer.GetEnumDisplayValues(typeof(PresetNumberFormat), Resources.Culture, Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
            foreach (var item in values)
            {
                // The button is created on barFormatting's manager, so it belongs to the same
                // BarManager as the popup menu it is added to.
                var b = new BarButtonItem(this.barFormatting.Manager, item.DisplayValue);
                b.ItemClick += popupMenuNumberFormatsItem_ItemClick;
                b.Tag = item.DataValue;
                this.popupMenuNumberFormats.ItemLinks.Add(b);
            }
            // The split button starts on General, so clicking it before choosing from the menu
            // clears the number format.
            this.SelectNumberFormat(PresetNumberFormat.General);
        }
        /// <summary>
        /// The selection is read again on every access, so the property always follows the view's
        /// current selection; it is null when no view is attached.
        /// </summary>
        private IRange SelectedRange
        {
            get {return _WorkbookView != null ? _WorkbookView.RangeSelection : null;}
        }
        #endregion //Public Constructor
        #region WorkbookView DependencyObject

        /// <summary>
        /// These attributes let the view be assigned in the designer's Properties window. The
        /// default of null leaves the toolbar disconnected.
        /// </summary>
        [Description("The workbook view who we use to access selected cells and formatting")]
        [Category("Behavior")]
        [DefaultValue(null)]
        public WorkbookView WorkbookView
        {
            get { return _WorkbookView; }
            set
            {
                // The old view is unhooked first, so its selection and scroll events stop driving
                // this toolbar after the switch.
                if (_WorkbookView != null)
                    DisconnectWorkbook();

                // Assigning the same view again unhooks it and then hooks it again, so its
                // handlers are never attached twice; ConnectWorkbook then resets that sheet's zoom
                // to 100 once more.
                _WorkbookView = value;

                if (_WorkbookView != null)
                    ConnectWorkbook();
            }
        }
        #endregion //WorkbookView DependencyObject

        #region Workbook Model Hooks

        /// <summary>
        /// Window settings are changed under the workbook set's lock, as ExecuteOnSelectedRange
        /// does for cell changes. The view must have an active workbook when it is connected.
        /// </summary>
        private void ConnectWorkbook()
        {
            _WorkbookView.RangeSelectionChanged += _WorkbookView_RangeSelectionChanged;
            _WorkbookView.ScrollPositionChanged += _WorkbookView_ScrollPositionChanged;
            using (SpreadsheetLock.Lock(_WorkbookView.ActiveWorkbook.WorkbookSet))
            {
                _WorkbookView.ActiveWorkbookWindowInfo.DisplayWorkbookTabs = false;
                // This assignment is made without _InRangeChanged set, so
                // itemZoom_EditValueChanged runs and sets the newly connected sheet's zoom to 100.
                itemZoom.EditValue = "100%";
            }
        }
        /// <summary>
        /// Only the event handlers are removed; the hidden tabs and the zoom set by ConnectWorkbook
        /// stay on the old view.
        /// </summary>
        private void DisconnectWorkbook()
        {
            _WorkbookView.RangeSelectionChanged -= _WorkbookView_RangeSelectionChanged;
            _WorkbookView.ScrollPositionChanged -= _WorkbookView_ScrollPositionChanged;
        }

        /// <summary>
        /// The flag stops the zoom editor's change handler from setting the zoom back onto the view
        /// it was just read from.
        /// </summary>
        private void _WorkbookView_ScrollPositionChanged(object sender, ScrollPositionChangedEventArgs e)
        {
            this._InRangeChanged = true;
            try
            {
                UpdateZoom();
            }
            finally
            {
                this._InRangeChanged = false;
            }
        }
        /// <summary>
        /// Called only from the scroll handler, inside the _InRangeChanged guard, so writing
        /// EditValue here does not loop back into itemZoom_EditValueChanged.
        /// </summary>
        private void UpdateZoom()
        {
            // A zoom of 75 is shown as "75%", the same form the zoom editor parses back.
            itemZoom.EditValue = string.Format("{0}%", _WorkbookView.ActiveWorksheetWindowInfo.Zoom);
        }

        /// <summary>
        /// Nothing is cached: each call reads the palette of whichever workbook is attached at that
        /// moment.
        /// </summary>
        private Color[] GetCustomColors()
        {
            return GetColors(WorkbookView.ActiveWorkbook.Colors);
        }

        /// <summary>
        /// While the flag is set, the toolbar is mirroring the new selection into its editors. The
        /// EditValueChanged handlers check the flag, so that change is not recorded back to the
        /// cells as a Change Font, Change Font Size or zoom command.
        /// </summary>
        private void _WorkbookView_RangeSelectionChanged(object sender, RangeSelectionChangedEventArgs e)
        {
            this._InRangeChanged = true;
            try
            {
                UpdateButtonsFromRange(e.RangeSelection);
            }
            finally
            {
                this._InRangeChanged = false;
            }
        }

        /// <summary>
        /// Colours are copied in palette index order, so position n in the array is workbook colour
        /// n.
        /// </summary>
        Color[] GetColors(IColors iColors)
        {
            // An empty palette gives an empty array; a palette of n colours gives n entries, in
            // index order.
            List<Color> colors = new List<Color>();
            for (int i = 0; i < iColors.Count; i++)
            {
                // The explicit cast converts the workbook's colour value to System.Drawing.Color,
                // the type the popups take.
                colors.Add((Color)iColors[i]);
            }
            return colors.ToArray();
        }

        /// <summary>
        /// Called with the new selection by the selection handler, and with SelectedRange after
        /// each font toggle. It expects a range that is not null.
        /// </summary>
        private void UpdateButtonsFromRange(IRange r)
        {
            // When the selection holds several fonts the editor is blanked, not set to the first
            // cell's font. The font size below works the same way.
            if (r.Font.NameDefined)
                itemFont.EditValue = r.Font.Name;
            else
                itemFont.EditValue = "";

            if (r.Font.SizeDefined)
                itemFontSize.EditValue = r.Font.Size;
            else
                itemFontSize.EditValue = "";

            // A false Defined flag means the cells disagree. Such a mixed state shows as
            // unchecked, the same as a uniform off.
            itemBold.Checked = r.Font.BoldDefined && r.Font.Bold;
            itemItalic.Checked = r.Font.ItalicDefined && r.Font.Italic;
            // Only a uniform Single underline shows as checked; other styles leave the button
            // clear.
            itemUnderline.Checked = r.Font.UnderlineDefined && r.Font.Underline == UnderlineStyle.Single;

            // With mixed alignment none of the three buttons is checked.
            if (r.HorizontalAlignmentDefined)
            {
                // Any other uniform alignment, such as General, leaves all three buttons
                // unchecked.
                itemJustifyLeft.Checked = r.HorizontalAlignment == HAlign.Left;
                itemJustifyCentre.Checked = r.HorizontalAlignment == HAlign.Center;
                itemJustifyRight.Checked = r.HorizontalAlignment == HAlign.Right;
            }
            else
            {
                itemJustifyLeft.Checked = false;
                itemJustifyCentre.Checked = false;
                itemJustifyRight.Checked = false;
            }
        }
        /// <summary>
        /// Example: A1 is bold and A2 is not, so BoldDefined is false and both cells become bold;
        /// the refresh below then checks the button. Clicking again makes both cells plain.
        /// </summary>
        private void itemBold_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A mixed selection (BoldDefined false) becomes fully bold rather than being flipped.
            ExecuteOnSelectedRange("Toggle Bold", range => { if (range.Font.BoldDefined) range.Font.Bold = !range.Font.Bold; else range.Font.Bold = true; });
            // Re-reading the cells after the command sets the check state from the result rather
            // than from the click.
            UpdateButtonsFromRange(this.SelectedRange);
        }

        private void itemItalic_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteOnSelectedRange("Toggle Italic", range => { if (range.Font.ItalicDefined) range.Font.Italic = !range.Font.Italic; else range.Font.Italic = true; });
            UpdateButtonsFromRange(this.SelectedRange);
        }

        private void itemUnderline_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Any defined style other than Single, such as a double underline, becomes Single.
            // Only a uniform Single becomes None.
            ExecuteOnSelectedRange("Toggle Underline", range => { if (range.Font.UnderlineDefined) range.Font.Underline = range.Font.Underline == UnderlineStyle.Single ? UnderlineStyle.None : UnderlineStyle.Single; else range.Font.Underline = UnderlineStyle.Single; });
            UpdateButtonsFromRange(this.SelectedRange);
        }

        /// <summary>
        /// Unlike the font toggles, the three alignment handlers do not call
        /// UpdateButtonsFromRange. Their check states are next set from the cells on a selection
        /// change.
        /// </summary>
        private void itemJustifyLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteOnSelectedRange("Justify Left", range => { range.HorizontalAlignment = HAlign.Left; });
        }

        private void itemJustifyCentre_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteOnSelectedRange("Justify Center", range => { range.HorizontalAlignment = HAlign.Center; });
        }

        private void itemJustifyRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteOnSelectedRange("Justify Right", range => { range.HorizontalAlignment = HAlign.Right; });
        }

        /// <summary>
        /// The name becomes the command's DisplayText. SelectedRange is read afresh for the test,
        /// the lock and the command, so all three see the current selection.
        /// </summary>
        private void ExecuteOnSelectedRange(string name, Action<IRange> action)
        {
            // No view, or a selection with no rows or columns, means nothing runs and no command
            // is recorded.
            if (this.SelectedRange != null && this.SelectedRange.ColumnCount > 0 && this.SelectedRange.RowCount > 0)
            {
                // The workbook set stays locked for the whole command, including the action's
                // changes to the range.
                using (SpreadsheetLock.Lock(SelectedRange.WorkbookSet))
                {
                    // Routing every change through the command manager is what makes each toolbar
                    // action a single undoable step named by the display text.
                    this.WorkbookView.ActiveCommandManager.Execute(new CustomCommand(name, this.SelectedRange, action));
                }
            }
        }

        /// <summary>
        /// The editor's value is read when the command runs, inside ExecuteOnSelectedRange, so it
        /// is the name just chosen. A blank name written by a mixed selection arrives under the
        /// flag and is not applied.
        /// </summary>
        private void itemFont_EditValueChanged(object sender, EventArgs e)
        {
            if (!this._InRangeChanged)
                ExecuteOnSelectedRange("Change Font", range => range.Font.Name = itemFont.EditValue.ToString());
        }

        private void itemFontSize_EditValueChanged(object sender, EventArgs e)
        {
            // Example: "11" parses to 11.0 and is applied. A null value becomes "" and fails to
            // parse, so nothing changes. Parsing uses the current culture, so "10,5" gives 10.5
            // only where the comma is the decimal separator.
            double size;
            if (!this._InRangeChanged && double.TryParse(Convert.ToString(itemFontSize.EditValue), out size))
                ExecuteOnSelectedRange("Change Font Size", range => range.Font.Size = size);
        }

        /// <summary>
        /// Callback passed to fontColorPopup. The picked colour is captured by the lambda and
        /// applied to the text of every cell in the selection.
        /// </summary>
        private void ApplyFontColor(Color c)
        {
            ExecuteOnSelectedRange("Font Colour", range => { range.Font.Color = c; });
        }

        /// <summary>
        /// Callback passed to cellColorPopup. It sets the fill, not the text colour, of the
        /// selected cells.
        /// </summary>
        private void ApplyCellColor(Color c)
        {
            ExecuteOnSelectedRange("Cell Colour", range => { range.Interior.Color = c; });
        }

        /// <summary>
        /// The currency, percent and comma buttons all record their command as "Cell Style", so the
        /// undo list names them alike; each writes a fixed format taken from WorkbookHelper.
        /// </summary>
        private void itemCurrencyStyle_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteOnSelectedRange("Cell Style", range => { range.NumberFormat = WorkbookHelper.RangeFormatCurrency; });
        }

        private void itemPercentStyle_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteOnSelectedRange("Cell Style", range => { range.NumberFormat = WorkbookHelper.RangeFormatPercent; });
        }

        private void itemCommaStyle_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteOnSelectedRange("Cell Style", range => { range.NumberFormat = WorkbookHelper.RangeFormatNumber2Dp; });
        }

        /// <summary>
        /// Each click is one command, so one undo reverses one step of decimal change.
        /// </summary>
        private void itemIncreaseDecimal_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteOnSelectedRange("Increase Decimals", range => { range.IncreaseDecimals(); });
        }

        private void itemDecreaseDecimal_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteOnSelectedRange("Decrease Decimals", range => { range.DecreaseDecimals(); });
        }

        /// <summary>
        /// The caption shows the preset's localised name, and the Tag carries the value that
        /// barButtonNumberFormat_ItemClick casts back, so the two are always set together.
        /// </summary>
        private void SelectNumberFormat(PresetNumberFormat format)
        {
            this.barButtonNumberFormat.Caption = EnumLocalizer.GetEnumDisplayValue(typeof(PresetNumberFormat), format, Resources.Culture, Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
            this.barButtonNumberFormat.Tag = format;
        }

        /// <summary>
        /// The button reapplies whichever format was last chosen from its menu, held in its Tag.
        /// </summary>
        private void barButtonNumberFormat_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This cast holds because SelectNumberFormat is the only code that sets this button's
            // Tag, and InitButtons calls it during construction.
            this.ApplyNumberFormat((PresetNumberFormat)e.Item.Tag);
        }

        private void popupMenuNumberFormatsItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // InitButtons stored each item's DataValue in the Tag, so this cast relies on
            // DataValue being the boxed enum value.
            var format = (PresetNumberFormat)e.Item.Tag;
            // The caption and Tag are updated first, so a later click on the button itself repeats
            // this choice.
            SelectNumberFormat(format);
            this.ApplyNumberFormat(format);
        }

        /// <summary>
        /// Runs when the user picks or types a zoom, and for the "100%" that ConnectWorkbook sets;
        /// updates driven by scrolling are skipped by the flag.
        /// </summary>
        private void itemZoom_EditValueChanged(object sender, EventArgs e)
        {
            if (!this._InRangeChanged)
            {
                int zoom = 100;
                // A value of "150%" becomes "150 ". int.TryParse accepts the trailing space by
                // default, giving 150. Text that does not parse leaves the zoom unchanged.
                if (int.TryParse(itemZoom.EditValue.ToString().Replace('%', ' '), out zoom))
                {
                    _WorkbookView.ActiveWorksheetWindowInfo.Zoom = zoom;
                }
            }
        }

        private void itemDateEvent_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog is modal and is disposed by the using block. Any result other than OK
            // leaves the cell unchanged.
            using (var f = new DateEventBuilderForm(CurrentScenario))
            {
                // The cell's current text is parsed so the dialog opens on the existing
                // expression.
                f.EditedEventList = EventList.Parse(SelectedRange.Text);
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // The lambda reads f, and this is fine because ExecuteOnSelectedRange runs the
                    // command synchronously inside the using block, before f is disposed.
                    ExecuteOnSelectedRange("Insert Date/event", range => { range.Value = f.ResultEventList.ToString(SchedulingEvent.StringFormats.ScriptEvents); });
                }
            }
        }

        /// <summary>
        /// Example: Text writes "@" and General writes the empty string. Because the static
        /// constructor checks that the map has an entry for each enum value, a defined value always
        /// finds its entry.
        /// </summary>
        private void ApplyNumberFormat(PresetNumberFormat format)
        {
            ExecuteOnSelectedRange("Cell Style", range => { range.NumberFormat = numberFormatMap[format]; });
        }

        private void itemChooseFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // With no current scenario the file dialog starts from an empty working directory.
            string path = this.ScenarioReference != null && this.ScenarioReference.CurrentScenario!=null? this.ScenarioReference.CurrentScenario.WorkingDirectory : string.Empty;
            // The cell's existing text is deserialised so the dialog can open on the geometry
            // source already referenced.
            var mgs = GeometrySourceFactory.FromSerialized(path, this.SelectedRange.Text);
            var gs = FileDialogHelper.OpenGeometrySource(path, mgs, MineSched.UI.Properties.Resources.ChooseAFile, WorkspaceTypes.Defaults, FileTypes.Geometry);
            // A null result means the dialog was cancelled, and the cell is left untouched.
            if (gs != null)
            {
                // The reference is serialised before the command is built, so the command stores
                // plain text.
                var newText = GeometrySourceFactory.ToSerialized(gs);
                // The captured text is assigned to the range's Value, which writes it to every
                // cell in the selection.
                ExecuteOnSelectedRange("Choose File", range => { range.Value = newText; });
            }
        }

        #endregion




        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        #region Component Designer generated code

        /// <summary>
        /// Disposing the designer container also disposes what was created with it: barManager1,
        /// popupMenuNumberFormats and both popup containers.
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
        /// The three bars, Formatting, View and the bar holding the date-event and file buttons,
        /// all dock into standaloneBarDockControl1. Each bar shows the items in its
        /// LinksPersistInfo. The font, size and zoom editors are hooked to EditValueChanged and the
        /// plain buttons to ItemClick; the two colour buttons get no handler here, because their
        /// actions come through the ColorPopup callbacks set up in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpreadsheetToolbar));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barFormatting = new DevExpress.XtraBars.Bar();
            this.itemFont = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemFontEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this.itemFontSize = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.itemBold = new DevExpress.XtraBars.BarCheckItem();
            this.itemItalic = new DevExpress.XtraBars.BarCheckItem();
            this.itemUnderline = new DevExpress.XtraBars.BarCheckItem();
            this.itemJustifyLeft = new DevExpress.XtraBars.BarCheckItem();
            this.itemJustifyCentre = new DevExpress.XtraBars.BarCheckItem();
            this.itemJustifyRight = new DevExpress.XtraBars.BarCheckItem();
            this.itemCurrencyStyle = new DevExpress.XtraBars.BarButtonItem();
            this.itemPercentStyle = new DevExpress.XtraBars.BarButtonItem();
            this.itemCommaStyle = new DevExpress.XtraBars.BarButtonItem();
            this.itemIncreaseDecimal = new DevExpress.XtraBars.BarButtonItem();
            this.itemDecreaseDecimal = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonNumberFormat = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuNumberFormats = new DevExpress.XtraBars.PopupMenu(this.components);
            this.itemFontColour = new DevExpress.XtraBars.BarButtonItem();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.itemCellColour = new DevExpress.XtraBars.BarButtonItem();
            this.popupControlContainer2 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barView = new DevExpress.XtraBars.Bar();
            this.itemZoom = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBoxZoom = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.itemDateEvent = new DevExpress.XtraBars.BarButtonItem();
            this.itemChooseFile = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.itemCellRange = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.itemCellFormula = new DevExpress.XtraBars.BarEditItem();
            this.itemFormatText = new DevExpress.XtraBars.BarButtonItem();
            this.barListItem1 = new DevExpress.XtraBars.BarListItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItem3 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonFormatGeneral = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonFormatShortDate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonFormatLongDate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonFormatText = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuNumberFormats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.ValidateOnEnterKey = true;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barFormatting,
            this.barView,
            this.bar1});
            this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories1")))});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.itemFont,
            this.itemFontSize,
            this.itemBold,
            this.itemItalic,
            this.itemUnderline,
            this.itemJustifyLeft,
            this.itemJustifyCentre,
            this.itemJustifyRight,
            this.itemCellRange,
            this.itemCellFormula,
            this.itemCurrencyStyle,
            this.itemPercentStyle,
            this.itemCommaStyle,
            this.itemIncreaseDecimal,
            this.itemDecreaseDecimal,
            this.itemZoom,
            this.itemDateEvent,
            this.itemFontColour,
            this.itemCellColour,
            this.itemChooseFile,
            this.itemFormatText,
            this.barButtonNumberFormat,
            this.barListItem1,
            this.barEditItem1,
            this.barEditItem2,
            this.barEditItem3,
            this.barStaticItem1,
            this.barButtonFormatGeneral,
            this.barButtonFormatShortDate,
            this.barButtonFormatLongDate,
            this.barButtonFormatText});
            this.barManager1.MaxItemId = 42;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemFontEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.repositoryItemComboBoxZoom,
            this.repositoryItemColorEdit1,
            this.repositoryItemComboBox3,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemTextEdit3,
            this.repositoryItemTextEdit4,
            this.repositoryItemComboBox4});
            // 
            // barFormatting
            // 
            this.barFormatting.BarItemHorzIndent = 2;
            this.barFormatting.BarName = "Formatting";
            this.barFormatting.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.barFormatting.DockCol = 0;
            this.barFormatting.DockRow = 0;
            this.barFormatting.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barFormatting.FloatLocation = new System.Drawing.Point(458, 245);
            this.barFormatting.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.itemFont, "", false, true, true, 148),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemFontSize),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemBold, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemItalic),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemUnderline),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemJustifyLeft, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemJustifyCentre),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemJustifyRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCurrencyStyle, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemPercentStyle),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCommaStyle),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemIncreaseDecimal),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemDecreaseDecimal),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonNumberFormat, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemFontColour, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCellColour)});
            this.barFormatting.OptionsBar.MultiLine = true;
            this.barFormatting.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this.barFormatting, "barFormatting");
            // 
            // itemFont
            // 
            resources.ApplyResources(this.itemFont, "itemFont");
            this.itemFont.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemFont.Edit = this.repositoryItemFontEdit1;
            this.itemFont.Id = 1;
            this.itemFont.Name = "itemFont";
            resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
            toolTipItem1.LeftIndent = 6;
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.itemFont.SuperTip = superToolTip1;
            this.itemFont.EditValueChanged += new System.EventHandler(this.itemFont_EditValueChanged);
            // 
            // repositoryItemFontEdit1
            // 
            resources.ApplyResources(this.repositoryItemFontEdit1, "repositoryItemFontEdit1");
            this.repositoryItemFontEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemFontEdit1.Buttons"))))});
            this.repositoryItemFontEdit1.Name = "repositoryItemFontEdit1";
            // 
            // itemFontSize
            // 
            resources.ApplyResources(this.itemFontSize, "itemFontSize");
            this.itemFontSize.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemFontSize.Edit = this.repositoryItemComboBox1;
            this.itemFontSize.Id = 2;
            this.itemFontSize.Name = "itemFontSize";
            resources.ApplyResources(toolTipTitleItem2, "toolTipTitleItem2");
            toolTipItem2.LeftIndent = 6;
            resources.ApplyResources(toolTipItem2, "toolTipItem2");
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.itemFontSize.SuperTip = superToolTip2;
            this.itemFontSize.EditValueChanged += new System.EventHandler(this.itemFontSize_EditValueChanged);
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox1.Items"),
            resources.GetString("repositoryItemComboBox1.Items1"),
            resources.GetString("repositoryItemComboBox1.Items2"),
            resources.GetString("repositoryItemComboBox1.Items3"),
            resources.GetString("repositoryItemComboBox1.Items4"),
            resources.GetString("repositoryItemComboBox1.Items5"),
            resources.GetString("repositoryItemComboBox1.Items6"),
            resources.GetString("repositoryItemComboBox1.Items7"),
            resources.GetString("repositoryItemComboBox1.Items8"),
            resources.GetString("repositoryItemComboBox1.Items9"),
            resources.GetString("repositoryItemComboBox1.Items10"),
            resources.GetString("repositoryItemComboBox1.Items11"),
            resources.GetString("repositoryItemComboBox1.Items12"),
            resources.GetString("repositoryItemComboBox1.Items13"),
            resources.GetString("repositoryItemComboBox1.Items14"),
            resources.GetString("repositoryItemComboBox1.Items15")});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // itemBold
            // 
            resources.ApplyResources(this.itemBold, "itemBold");
            this.itemBold.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemBold.Glyph = global::MineSched.UI.Properties.Resources._00113;
            this.itemBold.Id = 3;
            this.itemBold.Name = "itemBold";
            resources.ApplyResources(toolTipTitleItem3, "toolTipTitleItem3");
            toolTipItem3.LeftIndent = 6;
            resources.ApplyResources(toolTipItem3, "toolTipItem3");
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.itemBold.SuperTip = superToolTip3;
            this.itemBold.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemBold_ItemClick);
            // 
            // itemItalic
            // 
            resources.ApplyResources(this.itemItalic, "itemItalic");
            this.itemItalic.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemItalic.Glyph = global::MineSched.UI.Properties.Resources._00114;
            this.itemItalic.Id = 4;
            this.itemItalic.Name = "itemItalic";
            resources.ApplyResources(toolTipTitleItem4, "toolTipTitleItem4");
            toolTipItem4.LeftIndent = 6;
            resources.ApplyResources(toolTipItem4, "toolTipItem4");
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.itemItalic.SuperTip = superToolTip4;
            this.itemItalic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemItalic_ItemClick);
            // 
            // itemUnderline
            // 
            resources.ApplyResources(this.itemUnderline, "itemUnderline");
            this.itemUnderline.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemUnderline.Glyph = global::MineSched.UI.Properties.Resources._00115;
            this.itemUnderline.Id = 5;
            this.itemUnderline.Name = "itemUnderline";
            resources.ApplyResources(toolTipTitleItem5, "toolTipTitleItem5");
            toolTipItem5.LeftIndent = 6;
            resources.ApplyResources(toolTipItem5, "toolTipItem5");
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.itemUnderline.SuperTip = superToolTip5;
            this.itemUnderline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemUnderline_ItemClick);
            // 
            // itemJustifyLeft
            // 
            resources.ApplyResources(this.itemJustifyLeft, "itemJustifyLeft");
            this.itemJustifyLeft.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemJustifyLeft.Glyph = global::MineSched.UI.Properties.Resources._00120;
            this.itemJustifyLeft.Id = 6;
            this.itemJustifyLeft.Name = "itemJustifyLeft";
            resources.ApplyResources(toolTipTitleItem6, "toolTipTitleItem6");
            toolTipItem6.LeftIndent = 6;
            resources.ApplyResources(toolTipItem6, "toolTipItem6");
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.itemJustifyLeft.SuperTip = superToolTip6;
            this.itemJustifyLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemJustifyLeft_ItemClick);
            // 
            // itemJustifyCentre
            // 
            resources.ApplyResources(this.itemJustifyCentre, "itemJustifyCentre");
            this.itemJustifyCentre.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemJustifyCentre.Glyph = global::MineSched.UI.Properties.Resources._00122;
            this.itemJustifyCentre.Id = 7;
            this.itemJustifyCentre.Name = "itemJustifyCentre";
            resources.ApplyResources(toolTipTitleItem7, "toolTipTitleItem7");
            toolTipItem7.LeftIndent = 6;
            resources.ApplyResources(toolTipItem7, "toolTipItem7");
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.itemJustifyCentre.SuperTip = superToolTip7;
            this.itemJustifyCentre.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemJustifyCentre_ItemClick);
            // 
            // itemJustifyRight
            // 
            resources.ApplyResources(this.itemJustifyRight, "itemJustifyRight");
            this.itemJustifyRight.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemJustifyRight.Glyph = global::MineSched.UI.Properties.Resources._00121;
            this.itemJustifyRight.Id = 8;
            this.itemJustifyRight.Name = "itemJustifyRight";
            resources.ApplyResources(toolTipTitleItem8, "toolTipTitleItem8");
            toolTipItem8.LeftIndent = 6;
            resources.ApplyResources(toolTipItem8, "toolTipItem8");
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.itemJustifyRight.SuperTip = superToolTip8;
            this.itemJustifyRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemJustifyRight_ItemClick);
            // 
            // itemCurrencyStyle
            // 
            resources.ApplyResources(this.itemCurrencyStyle, "itemCurrencyStyle");
            this.itemCurrencyStyle.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemCurrencyStyle.Glyph = global::MineSched.UI.Properties.Resources._00395;
            this.itemCurrencyStyle.Id = 13;
            this.itemCurrencyStyle.Name = "itemCurrencyStyle";
            resources.ApplyResources(toolTipTitleItem9, "toolTipTitleItem9");
            toolTipItem9.LeftIndent = 6;
            resources.ApplyResources(toolTipItem9, "toolTipItem9");
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.itemCurrencyStyle.SuperTip = superToolTip9;
            this.itemCurrencyStyle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCurrencyStyle_ItemClick);
            // 
            // itemPercentStyle
            // 
            resources.ApplyResources(this.itemPercentStyle, "itemPercentStyle");
            this.itemPercentStyle.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemPercentStyle.Glyph = global::MineSched.UI.Properties.Resources._00396;
            this.itemPercentStyle.Id = 14;
            this.itemPercentStyle.Name = "itemPercentStyle";
            resources.ApplyResources(toolTipTitleItem10, "toolTipTitleItem10");
            toolTipItem10.LeftIndent = 6;
            resources.ApplyResources(toolTipItem10, "toolTipItem10");
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.itemPercentStyle.SuperTip = superToolTip10;
            this.itemPercentStyle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemPercentStyle_ItemClick);
            // 
            // itemCommaStyle
            // 
            resources.ApplyResources(this.itemCommaStyle, "itemCommaStyle");
            this.itemCommaStyle.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemCommaStyle.Glyph = global::MineSched.UI.Properties.Resources._00397;
            this.itemCommaStyle.Id = 15;
            this.itemCommaStyle.Name = "itemCommaStyle";
            resources.ApplyResources(toolTipTitleItem11, "toolTipTitleItem11");
            toolTipItem11.LeftIndent = 6;
            resources.ApplyResources(toolTipItem11, "toolTipItem11");
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem11);
            this.itemCommaStyle.SuperTip = superToolTip11;
            this.itemCommaStyle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCommaStyle_ItemClick);
            // 
            // itemIncreaseDecimal
            // 
            resources.ApplyResources(this.itemIncreaseDecimal, "itemIncreaseDecimal");
            this.itemIncreaseDecimal.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemIncreaseDecimal.Glyph = global::MineSched.UI.Properties.Resources._00398;
            this.itemIncreaseDecimal.Id = 16;
            this.itemIncreaseDecimal.Name = "itemIncreaseDecimal";
            resources.ApplyResources(toolTipTitleItem12, "toolTipTitleItem12");
            toolTipItem12.LeftIndent = 6;
            resources.ApplyResources(toolTipItem12, "toolTipItem12");
            superToolTip12.Items.Add(toolTipTitleItem12);
            superToolTip12.Items.Add(toolTipItem12);
            this.itemIncreaseDecimal.SuperTip = superToolTip12;
            this.itemIncreaseDecimal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemIncreaseDecimal_ItemClick);
            // 
            // itemDecreaseDecimal
            // 
            resources.ApplyResources(this.itemDecreaseDecimal, "itemDecreaseDecimal");
            this.itemDecreaseDecimal.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemDecreaseDecimal.Glyph = global::MineSched.UI.Properties.Resources._00399;
            this.itemDecreaseDecimal.Id = 17;
            this.itemDecreaseDecimal.Name = "itemDecreaseDecimal";
            resources.ApplyResources(toolTipTitleItem13, "toolTipTitleItem13");
            toolTipItem13.LeftIndent = 6;
            resources.ApplyResources(toolTipItem13, "toolTipItem13");
            superToolTip13.Items.Add(toolTipTitleItem13);
            superToolTip13.Items.Add(toolTipItem13);
            this.itemDecreaseDecimal.SuperTip = superToolTip13;
            this.itemDecreaseDecimal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemDecreaseDecimal_ItemClick);
            // 
            // barButtonNumberFormat
            // 
            this.barButtonNumberFormat.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonNumberFormat, "barButtonNumberFormat");
            this.barButtonNumberFormat.DropDownControl = this.popupMenuNumberFormats;
            this.barButtonNumberFormat.Id = 31;
            this.barButtonNumberFormat.Name = "barButtonNumberFormat";
            resources.ApplyResources(toolTipTitleItem14, "toolTipTitleItem14");
            toolTipItem14.LeftIndent = 6;
            resources.ApplyResources(toolTipItem14, "toolTipItem14");
            superToolTip14.Items.Add(toolTipTitleItem14);
            superToolTip14.Items.Add(toolTipItem14);
            this.barButtonNumberFormat.SuperTip = superToolTip14;
            this.barButtonNumberFormat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonNumberFormat_ItemClick);
            // 
            // popupMenuNumberFormats
            // 
            this.popupMenuNumberFormats.Manager = this.barManager1;
            this.popupMenuNumberFormats.Name = "popupMenuNumberFormats";
            // 
            // itemFontColour
            // 
            this.itemFontColour.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.itemFontColour, "itemFontColour");
            this.itemFontColour.DropDownControl = this.popupControlContainer1;
            this.itemFontColour.Glyph = global::MineSched.UI.Properties.Resources._004011;
            this.itemFontColour.Id = 21;
            this.itemFontColour.Name = "itemFontColour";
            resources.ApplyResources(toolTipTitleItem15, "toolTipTitleItem15");
            toolTipItem15.LeftIndent = 6;
            resources.ApplyResources(toolTipItem15, "toolTipItem15");
            superToolTip15.Items.Add(toolTipTitleItem15);
            superToolTip15.Items.Add(toolTipItem15);
            this.itemFontColour.SuperTip = superToolTip15;
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.popupControlContainer1, "popupControlContainer1");
            this.popupControlContainer1.Manager = this.barManager1;
            this.popupControlContainer1.Name = "popupControlContainer1";
            // 
            // itemCellColour
            // 
            this.itemCellColour.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.itemCellColour, "itemCellColour");
            this.itemCellColour.DropDownControl = this.popupControlContainer2;
            this.itemCellColour.Glyph = global::MineSched.UI.Properties.Resources._01691;
            this.itemCellColour.Id = 22;
            this.itemCellColour.Name = "itemCellColour";
            resources.ApplyResources(toolTipTitleItem16, "toolTipTitleItem16");
            toolTipItem16.LeftIndent = 6;
            resources.ApplyResources(toolTipItem16, "toolTipItem16");
            superToolTip16.Items.Add(toolTipTitleItem16);
            superToolTip16.Items.Add(toolTipItem16);
            this.itemCellColour.SuperTip = superToolTip16;
            // 
            // popupControlContainer2
            // 
            this.popupControlContainer2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.popupControlContainer2, "popupControlContainer2");
            this.popupControlContainer2.Name = "popupControlContainer2";
            // 
            // standaloneBarDockControl1
            // 
            resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            // 
            // barView
            // 
            this.barView.BarName = "View";
            this.barView.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.barView.DockCol = 1;
            this.barView.DockRow = 1;
            this.barView.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barView.FloatLocation = new System.Drawing.Point(363, 243);
            this.barView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.itemZoom, "", false, true, true, 83)});
            this.barView.OptionsBar.AllowRename = true;
            this.barView.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this.barView, "barView");
            // 
            // itemZoom
            // 
            resources.ApplyResources(this.itemZoom, "itemZoom");
            this.itemZoom.Edit = this.repositoryItemComboBoxZoom;
            this.itemZoom.Id = 18;
            this.itemZoom.Name = "itemZoom";
            resources.ApplyResources(toolTipTitleItem17, "toolTipTitleItem17");
            toolTipItem17.LeftIndent = 6;
            resources.ApplyResources(toolTipItem17, "toolTipItem17");
            superToolTip17.Items.Add(toolTipTitleItem17);
            superToolTip17.Items.Add(toolTipItem17);
            this.itemZoom.SuperTip = superToolTip17;
            this.itemZoom.EditValueChanged += new System.EventHandler(this.itemZoom_EditValueChanged);
            // 
            // repositoryItemComboBoxZoom
            // 
            resources.ApplyResources(this.repositoryItemComboBoxZoom, "repositoryItemComboBoxZoom");
            this.repositoryItemComboBoxZoom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxZoom.Buttons"))))});
            this.repositoryItemComboBoxZoom.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBoxZoom.Items"),
            resources.GetString("repositoryItemComboBoxZoom.Items1"),
            resources.GetString("repositoryItemComboBoxZoom.Items2"),
            resources.GetString("repositoryItemComboBoxZoom.Items3"),
            resources.GetString("repositoryItemComboBoxZoom.Items4")});
            this.repositoryItemComboBoxZoom.Name = "repositoryItemComboBoxZoom";
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 4";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(285, 177);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemDateEvent),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemChooseFile, true)});
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // itemDateEvent
            // 
            resources.ApplyResources(this.itemDateEvent, "itemDateEvent");
            this.itemDateEvent.Id = 19;
            this.itemDateEvent.Name = "itemDateEvent";
            resources.ApplyResources(toolTipTitleItem18, "toolTipTitleItem18");
            toolTipItem18.LeftIndent = 6;
            resources.ApplyResources(toolTipItem18, "toolTipItem18");
            superToolTip18.Items.Add(toolTipTitleItem18);
            superToolTip18.Items.Add(toolTipItem18);
            this.itemDateEvent.SuperTip = superToolTip18;
            this.itemDateEvent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemDateEvent_ItemClick);
            // 
            // itemChooseFile
            // 
            resources.ApplyResources(this.itemChooseFile, "itemChooseFile");
            this.itemChooseFile.Id = 23;
            this.itemChooseFile.Name = "itemChooseFile";
            resources.ApplyResources(toolTipTitleItem19, "toolTipTitleItem19");
            toolTipItem19.LeftIndent = 6;
            resources.ApplyResources(toolTipItem19, "toolTipItem19");
            superToolTip19.Items.Add(toolTipTitleItem19);
            superToolTip19.Items.Add(toolTipItem19);
            this.itemChooseFile.SuperTip = superToolTip19;
            this.itemChooseFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemChooseFile_ItemClick);
            // 
            // itemCellRange
            // 
            resources.ApplyResources(this.itemCellRange, "itemCellRange");
            this.itemCellRange.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemCellRange.Edit = this.repositoryItemComboBox2;
            this.itemCellRange.Id = 10;
            this.itemCellRange.Name = "itemCellRange";
            // 
            // repositoryItemComboBox2
            // 
            resources.ApplyResources(this.repositoryItemComboBox2, "repositoryItemComboBox2");
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox2.Buttons"))))});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // itemCellFormula
            // 
            this.itemCellFormula.AutoFillWidth = true;
            resources.ApplyResources(this.itemCellFormula, "itemCellFormula");
            this.itemCellFormula.CategoryGuid = new System.Guid("bf4664d5-0121-407d-aa46-38021915dfa0");
            this.itemCellFormula.Edit = this.repositoryItemTextEdit1;
            this.itemCellFormula.Id = 11;
            this.itemCellFormula.Name = "itemCellFormula";
            // 
            // itemFormatText
            // 
            resources.ApplyResources(this.itemFormatText, "itemFormatText");
            this.itemFormatText.Glyph = global::MineSched.UI.Properties.Resources.Comment16;
            this.itemFormatText.Id = 26;
            this.itemFormatText.Name = "itemFormatText";
            // 
            // barListItem1
            // 
            resources.ApplyResources(this.barListItem1, "barListItem1");
            this.barListItem1.Id = 32;
            this.barListItem1.Name = "barListItem1";
            // 
            // barEditItem1
            // 
            resources.ApplyResources(this.barEditItem1, "barEditItem1");
            this.barEditItem1.Edit = this.repositoryItemTextEdit3;
            this.barEditItem1.Id = 33;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit3
            // 
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // barEditItem2
            // 
            resources.ApplyResources(this.barEditItem2, "barEditItem2");
            this.barEditItem2.Edit = this.repositoryItemTextEdit4;
            this.barEditItem2.Id = 34;
            this.barEditItem2.Name = "barEditItem2";
            // 
            // repositoryItemTextEdit4
            // 
            resources.ApplyResources(this.repositoryItemTextEdit4, "repositoryItemTextEdit4");
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // barEditItem3
            // 
            resources.ApplyResources(this.barEditItem3, "barEditItem3");
            this.barEditItem3.Edit = this.repositoryItemComboBox4;
            this.barEditItem3.Id = 35;
            this.barEditItem3.Name = "barEditItem3";
            // 
            // repositoryItemComboBox4
            // 
            resources.ApplyResources(this.repositoryItemComboBox4, "repositoryItemComboBox4");
            this.repositoryItemComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox4.Buttons"))))});
            this.repositoryItemComboBox4.Name = "repositoryItemComboBox4";
            // 
            // barStaticItem1
            // 
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 36;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonFormatGeneral
            // 
            resources.ApplyResources(this.barButtonFormatGeneral, "barButtonFormatGeneral");
            this.barButtonFormatGeneral.Id = 38;
            this.barButtonFormatGeneral.Name = "barButtonFormatGeneral";
            // 
            // barButtonFormatShortDate
            // 
            resources.ApplyResources(this.barButtonFormatShortDate, "barButtonFormatShortDate");
            this.barButtonFormatShortDate.Id = 39;
            this.barButtonFormatShortDate.Name = "barButtonFormatShortDate";
            // 
            // barButtonFormatLongDate
            // 
            resources.ApplyResources(this.barButtonFormatLongDate, "barButtonFormatLongDate");
            this.barButtonFormatLongDate.Id = 40;
            this.barButtonFormatLongDate.Name = "barButtonFormatLongDate";
            // 
            // barButtonFormatText
            // 
            resources.ApplyResources(this.barButtonFormatText, "barButtonFormatText");
            this.barButtonFormatText.Id = 41;
            this.barButtonFormatText.Name = "barButtonFormatText";
            // 
            // repositoryItemColorEdit1
            // 
            resources.ApplyResources(this.repositoryItemColorEdit1, "repositoryItemColorEdit1");
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit1.Buttons"))))});
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            this.repositoryItemColorEdit1.ShowSystemColors = false;
            this.repositoryItemColorEdit1.ShowWebColors = false;
            // 
            // repositoryItemComboBox3
            // 
            resources.ApplyResources(this.repositoryItemComboBox3, "repositoryItemComboBox3");
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox3.Buttons"))))});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemPopupContainerEdit1
            // 
            resources.ApplyResources(this.repositoryItemPopupContainerEdit1, "repositoryItemPopupContainerEdit1");
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemPopupContainerEdit1.Buttons"))))});
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            // 
            // SpreadsheetToolbar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.standaloneBarDockControl1);
            this.Controls.Add(this.popupControlContainer2);
            this.Controls.Add(this.popupControlContainer1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.Name = "SpreadsheetToolbar";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuNumberFormats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Container that owns the bar manager, the popup menu and the popup containers; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barFormatting;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Holds a font name, or "" when the selection mixes fonts.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem itemFont;
        private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit1;
        private DevExpress.XtraBars.BarEditItem itemFontSize;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarCheckItem itemBold;
        private DevExpress.XtraBars.BarCheckItem itemItalic;
        private DevExpress.XtraBars.BarCheckItem itemUnderline;
        private DevExpress.XtraBars.BarCheckItem itemJustifyLeft;
        private DevExpress.XtraBars.BarCheckItem itemJustifyCentre;
        private DevExpress.XtraBars.BarCheckItem itemJustifyRight;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.BarEditItem itemCellRange;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraBars.BarEditItem itemCellFormula;
        private DevExpress.XtraBars.BarButtonItem itemCurrencyStyle;
        private DevExpress.XtraBars.BarButtonItem itemPercentStyle;
        private DevExpress.XtraBars.BarButtonItem itemCommaStyle;
        private DevExpress.XtraBars.BarButtonItem itemIncreaseDecimal;
        private DevExpress.XtraBars.BarButtonItem itemDecreaseDecimal;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.Bar barView;
        /// <summary>
        /// Shows and accepts the zoom as text such as "100%". Its preset entries come from the
        /// resources.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem itemZoom;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxZoom;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem itemDateEvent;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit1;
        private DevExpress.XtraBars.BarButtonItem itemFontColour;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraBars.BarButtonItem itemCellColour;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer2;
        private DevExpress.XtraBars.BarButtonItem itemChooseFile;
        private DevExpress.XtraBars.BarButtonItem itemFormatText;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        /// <summary>
        /// A drop-down button whose Caption and Tag hold the last chosen preset;
        /// popupMenuNumberFormats is its menu.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonNumberFormat;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        /// <summary>
        /// Gets no items from the designer; InitButtons fills it at run time with one item for each
        /// preset.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu popupMenuNumberFormats;
        private DevExpress.XtraBars.BarListItem barListItem1;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraBars.BarEditItem barEditItem3;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox4;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonFormatGeneral;
        private DevExpress.XtraBars.BarButtonItem barButtonFormatShortDate;
        private DevExpress.XtraBars.BarButtonItem barButtonFormatLongDate;
        private DevExpress.XtraBars.BarButtonItem barButtonFormatText;

        #endregion


        #region CustomCommand

        /// <summary>
        /// Wraps an arbitrary range action as an undoable command. The action runs on the range
        /// given at construction, not on whatever is selected when the command is executed or
        /// redone.
        /// </summary>
        private class CustomCommand : CommandRange
        {
            #region Fields

            /// <summary>
            /// Any values the delegate closes over are read when Execute runs, not when the command
            /// is built.
            /// </summary>
            Action<IRange> _Action;
            string _Text;

            #endregion //Fields

            #region Public Constructor

            /// <summary>
            /// The range is handed to CommandRange, and Execute later passes the base class's Range
            /// to the action.
            /// </summary>
            public CustomCommand(string text, IRange range, Action<IRange> action) : base(range)
            {
                this._Text = text;
                this._Action = action;
            }

            #endregion //Public Constructor

            #region Base Class Overrides

            protected override CommandRangeUndoFlags UndoFlags
            {
                get { return (CommandRangeUndoFlags)0xFFFF; }
            }

            /// <summary>
            /// Returns the name given to ExecuteOnSelectedRange, such as "Toggle Bold", as the
            /// command's label.
            /// </summary>
            public override string DisplayText
            {
                get { return _Text; }
            }

            /// <summary>
            /// Runs the action once against the stored range. An exception from the action is not
            /// caught here.
            /// </summary>
            protected override bool Execute()
            {
                this._Action(this.Range);

                // Returning true reports success to the command manager even if the action changed
                // nothing.
                return true;
            }

            #endregion //Base Class Overrides
        }

        #endregion //CustomCommand

        #region PresetNumberFormat

        /// <summary>
        /// Each value here needs an entry in numberFormatMap, or the static constructor throws. The
        /// declaration order is the order of the number-format menu items built in InitButtons.
        /// </summary>
        public enum PresetNumberFormat
        {
            General, ShortDate, LongDate, Text
        }
        #endregion
    }
}
