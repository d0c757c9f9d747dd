/*
 * A save dialog collects where exported geometry should go. Before the form's Load handlers run,
 * OnLoad fills the product list, and selecting a product fills the format list and switches
 * between the file controls and the Gems controls. The browse buttons, the typed path and the
 * product switch all write the shared _selectedTarget. Each of them then calls ValidateControls,
 * which decides whether OK is enabled. _filePathChangingIncrementer makes the typed-path handler
 * skip text that the code writes itself. On OK, a Gems target and the chosen field mappings are
 * written back into the scenario defaults when Mappings was supplied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MineSched.Model;
using MineSched.Model.GraphicalOutput;
using MineSched.UI.GEMS;
using MineSched.UI.Production.Results.Detail;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using MineSched.WinForms.RunTimeCustomisation;
using DevExpress.XtraBars;

namespace MineSched.UI.Dialogs
{
    /// <summary>
    /// Dialog that picks an export target: a file path and format for file products, or a workspace
    /// and field mappings for the Gems product. OK is enabled only while ValidateControls finds no
    /// errors.
    /// </summary>
    public class SaveGeometryDialog : XtraForm
    {
        /// <summary>
        /// Used as the first folder for both browse dialogs and taken from the scenario working
        /// directory. Without a scenario it stays null.
        /// </summary>
        private string _startingDirectory;
        /// <summary>
        /// The one export target shared by every handler. It is null when nothing is chosen, after
        /// a product switch, or when a typed path cannot be resolved to an existing directory.
        /// </summary>
        private IGeometrySource _selectedTarget;
        /// <summary>
        /// Non-zero while code itself sets _filePathButton.Text, so
        /// _filePathButton_EditValueChanged does not treat that as typed input and clear or
        /// re-parse _selectedTarget.
        /// </summary>
        private int _filePathChangingIncrementer;
        /// <summary>
        /// Supplies the working directory for relative paths and the saved Gems defaults. It is
        /// null when the parameterless constructor is used.
        /// </summary>
        private Scenario _scenario;

        /// <summary>
        /// Filters which export types GeometrySourceTypeInfoManager offers. It is read only in
        /// PopulateOutputProductSelector, so it must be set before the form loads.
        /// </summary>
        private GeometryDataType _geometryDataType = GeometryDataType.PolylineAndTriangulation;

        #region .ctor
        public SaveGeometryDialog()
        {
            InitializeComponent();

            // Passed to FileDialogHelper to limit which workspace types the Gems browser offers.
            WorkspaceTypes = WorkspaceTypes.StringTypesForWriteBack;
            Icon = Core.Properties.Resources.minesched_icon;
        }

        public SaveGeometryDialog(Scenario scenario) : this()
        {
            _scenario = scenario;
            _startingDirectory = scenario.WorkingDirectory;
        }

        /// <summary>
        /// Preloads the workspace and field mappings saved in the scenario defaults. Mappings keeps
        /// the same object, so _okButton_Click writes the chosen values back into those defaults.
        /// </summary>
        public SaveGeometryDialog(Scenario scenario, Dictionary<object, IEnumerable<Type>> gemsFieldMapping) : this(scenario)
        {
            // Loads the mapping editor's choices from the enum and the supplied dictionary before
            // any saved mappings are shown.
            _gemsFieldMappingEdit.SetFieldValuesFromEnum(typeof(GemsHaulageResultsFieldMappingEnum), gemsFieldMapping);
            Mappings = _scenario.DefaultSettings.GemsHaulageResultMapping;
            // If either part is unset, the controls stay empty and neither saved value is shown.
            if (String.IsNullOrWhiteSpace(Mappings.WorkspacseUri) || Mappings.FieldMappings == null)
                return;
            _gemsWorkspaceUri.Text = Mappings.WorkspacseUri;
            _gemsFieldMappingEdit.FieldMappings = Mappings.FieldMappings;
        }
        #endregion

        /// <summary>
        /// Stays null unless the constructor that takes field mappings was used. In that case it is
        /// the scenario's own mapping object.
        /// </summary>
        public GemsHaulageResultMapping Mappings { get; private set; }

        public GeometryDataType GeometryDataType
        {
            get { return _geometryDataType; }
            set { _geometryDataType = value; }
        }

        /// <summary>
        /// False by default, so the Gems product is hidden unless a caller sets this before the
        /// form loads.
        /// </summary>
        public bool AllowGemsSelect { get; set; }

        public WorkspaceTypes WorkspaceTypes { get; set; }

        public IGeometrySource SelectedTarget
        {
            get { return _selectedTarget; }
        }

        /// <summary>
        /// Set by the format combo for file products, and to the product's first format for Gems.
        /// It is null for a file product that has no preferred format until the user picks one.
        /// </summary>
        public GeometrySourceTypeInfo SelectedOutputFormat { get; private set; }

        /// <summary>
        /// Products are filled before base.OnLoad, so AllowGemsSelect and GeometryDataType set
        /// after construction are honoured and the default product is selected before any Load
        /// handlers run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            PopulateOutputProductSelector();
            base.OnLoad(e);
        }

        private void _filePathButton_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // Raised for the whole handler so setting the text to the chosen file does not
                // re-enter parsing. The decrement sits in finally so an exception cannot leave
                // typed-path handling switched off.
                Interlocked.Increment(ref _filePathChangingIncrementer);
                // Null when no format is selected. In that case the filter offers only All Files.
                var selectedOutputExportProduct = _outputFormatComboBox.SelectedItem as GeometryFileTypeInfo;

                // With an empty box, the browser starts in the scenario working directory with no
                // file name. Otherwise it starts from the directory and name already entered.
                var startingDirectory = String.IsNullOrWhiteSpace(_filePathButton.Text)
                    ? _startingDirectory
                    : Path.GetDirectoryName(_filePathButton.Text);

                var startingFileName = String.IsNullOrWhiteSpace(_filePathButton.Text)
                    ? String.Empty
                    : Path.GetFileName(_filePathButton.Text);
                if (!string.IsNullOrWhiteSpace(startingFileName) && selectedOutputExportProduct != null) {
                    selectedOutputExportProduct.EnsureExtension(startingFileName);
                }

                // FilterIndex is 1-based. When a format is present, 2 selects its pattern rather
                // than All Files: with "All Files (*.*)|*.*|Shape|*.shp", index 2 is "Shape".
                using (
                    var saveFileDialog = new SaveFileDialog
                    {
                        OverwritePrompt = true,
                        Filter = selectedOutputExportProduct != null ? CreateFileFilterFromOutputFormat(selectedOutputExportProduct) : CreateFileFilterFromOutputFormat(),
                        InitialDirectory = startingDirectory,
                        FileName = startingFileName,
                        FilterIndex = 2
                    })
                {
                    if (DialogResult.OK == saveFileDialog.ShowDialog())
                    {
                        // The target is set only when the user confirms. Cancelling keeps the
                        // previous target, and validation still runs afterwards.
                        _selectedTarget = GeometrySourceFactory.FromAbsolutePathSerialized(saveFileDialog.FileName);
                        // Writing the text raises EditValueChanged, but the raised counter makes
                        // that handler ignore it.
                        _filePathButton.Text = _selectedTarget.ToString();
                    }
                }
                ValidateControls();
            }
            finally
            {
                Interlocked.Decrement(ref _filePathChangingIncrementer);
            }
        }

        /// <summary>
        /// Handles typed paths. The target is cleared first and set again only when the path parses
        /// and its directory exists, so a bad path leaves it null and validation falls back to the
        /// raw text.
        /// </summary>
        private void _filePathButton_EditValueChanged(object sender, EventArgs e)
        {
            // Zero only for user edits. Programmatic writes from the browse button and the product
            // switch are skipped here.
            if (_filePathChangingIncrementer == 0)
            {
                var filePath = _filePathButton.Text;
                _selectedTarget = null;
                if (!string.IsNullOrWhiteSpace(filePath)) {
                    // Relative paths resolve against the scenario working directory when there is
                    // a scenario, otherwise against an empty base.
                    var scenarioDir = _scenario != null ? _scenario.WorkingDirectory.Value : string.Empty;
                    // A null result means the text could not be interpreted as a source, so the
                    // target stays null.
                    var geomSource = GeometrySourceFactory.FromSerialized(scenarioDir, filePath);
                    if (geomSource != null)
                    {
                        // Path.GetDirectoryName returns null for a root such as "C:\". That case
                        // leaves the target null, as a missing directory does.
                        var directory = Path.GetDirectoryName(geomSource.FinalAddress);
                        if (directory != null && Directory.Exists(directory))
                            _selectedTarget = geomSource;
                    }
                }

                ValidateControls();
            }
        }

        private void _outputProductComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Switching product drops the old target and both address boxes, because a file
                // target is invalid for Gems and the reverse. The counter stops the text reset
                // from re-entering the typed-path handler.
                Interlocked.Increment(ref _filePathChangingIncrementer);
                _selectedTarget = null;
                // Clearing the workspace text also raises _gemsWorkspaceUri_EditValueChanged. With
                // the target already null, that handler gives the mapping editor an empty
                // workspace URL.
                _filePathButton.Text = _gemsWorkspaceUri.Text = string.Empty;
                // Refills the formats, switches visibility and revalidates for the new product.
                PopulateOutputFormatSelector();
            }
            finally
            {
                Interlocked.Decrement(ref _filePathChangingIncrementer);
            }
        }

        private void _gemsWorkspaceUri_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Opens the workspace browser at the scenario directory, with the current target as
            // its starting selection. A null result means the user cancelled, and nothing changes.
            var gemsSelection = FileDialogHelper.OpenGeometrySource(
                    _startingDirectory,
                    _selectedTarget,
                    Resources.GraphicalOutputGemsSelectProjectTitle,
                    WorkspaceTypes,
                    false,
                    false,
                    FileTypes.GemsSelect
                    );
            if (gemsSelection != null)
            {
                _selectedTarget = gemsSelection;
                // Assigned after _selectedTarget, so _gemsWorkspaceUri_EditValueChanged passes the
                // new target's address on to the mapping editor.
                _gemsWorkspaceUri.Text = TargetAddress;
                ValidateControls();
            }

        }

        private void _outputFormatComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // The cast gives null for a format that is not file-based. SelectedOutputFormat then
            // becomes null.
            SelectedOutputFormat = _outputFormatComboBox.SelectedItem as GeometryFileTypeInfo;
        }

        /// <summary>
        /// Builds the SaveFileDialog filter as pairs of label and pattern. For example, one format
        /// shown as "Shape" with extension ".shp" gives "All Files (*.*)|*.*|Shape|*.shp".
        /// </summary>
        private string CreateFileFilterFromOutputFormat(params GeometryFileTypeInfo[] geometryTypes)
        {
            var filterString = new StringBuilder("All Files (*.*)|*.*");
            foreach (var geometryType in geometryTypes)
            {
                filterString.AppendFormat("|{0}|*{1}",geometryType,geometryType.Extension);
            }
            return filterString.ToString();
        }

        private void PopulateOutputProductSelector()
        {
            // Returns every export type that can write the requested geometry data type, across
            // all products.
            var exportTypes = GeometrySourceTypeInfoManager.GetExportGeometrySourcesForType(_geometryDataType);

            // Without AllowGemsSelect, only file-based export types are offered.
            IEnumerable<GeometrySourceTypeInfo> geometryTypes = AllowGemsSelect ? exportTypes.ToArray() : exportTypes.Where(w => w is GeometryFileTypeInfo);

            // One entry per product holding all its formats, ordered by the ProductType enum
            // value. Every group has at least one format.
            var orderedProducts = geometryTypes.GroupBy(g => g.Product).Select(s => new ExportProductDisplay
            {
                ProductType = s.Key,
                Formats = s.ToList(),
            }).OrderBy(o => o.ProductType).ToArray();
            // Minex is preselected. If it is absent the selection is null, no formats are listed
            // and OK stays disabled.
            var defaultItem = orderedProducts.FirstOrDefault(f => f.ProductType == ProductType.Minex);

            _outputProductComboBox.Properties.Items.Clear();
            _outputProductComboBox.Properties.Items.AddRange(orderedProducts);
            // Assigning the selection raises _outputProductComboBox_SelectedValueChanged. That is
            // where formats are filled and validation first runs.
            _outputProductComboBox.SelectedItem = defaultItem;
        }

        /// <summary>
        /// The target serialized as an absolute path. Text boxes and the saved Gems defaults both
        /// use this form.
        /// </summary>
        private string TargetAddress
        {
            get
            {
                // Empty when no target is chosen. This empty value is what _okButton_Click saves
                // as the workspace address in that case.
                return _selectedTarget == null ? string.Empty : GeometrySourceFactory.ToAbsolutePathSerialized(_selectedTarget);
            }
        }

        private void PopulateOutputFormatSelector()
        {
            _outputFormatComboBox.Properties.Items.Clear();

            var selectedItem = _outputProductComboBox.SelectedItem as ExportProductDisplay;
            if (selectedItem != null)
            {
                // The Gems product has no format choice. Its first format is used, and the target
                // comes from the saved workspace default if there is one.
                if (selectedItem.ProductType == ProductType.GEMS)
                {
                    //show gems controls and remove file based controls
                    _gemsWorkspaceLayoutControl.Visibility = _gemsFieldMappingsLayoutControl.Visibility = LayoutVisibility.Always;

                    // Only one set of controls is visible at a time, so a hidden file path cannot
                    // be edited while Gems is chosen.
                    _outputFileLayoutControl.Visibility = _outputFormatLayoutControl.Visibility = LayoutVisibility.Never;

                    if (!string.IsNullOrWhiteSpace(_scenario.DefaultSettings.GemsHaulageResultMapping.WorkspacseUri))
                    {
                        // Restores the saved workspace as the target, then mirrors its address
                        // into the read-only box. That also updates the mapping editor's workspace
                        // URL.
                        _selectedTarget = GemsGeometrySource.FromGemsURI(_scenario.DefaultSettings.GemsHaulageResultMapping.WorkspacseUri);
                        _gemsWorkspaceUri.Text = TargetAddress;
                    }

                    if (_scenario.DefaultSettings.GemsHaulageResultMapping.FieldMappings != null)
                    {
                        _gemsFieldMappingEdit.FieldMappings = _scenario.DefaultSettings.GemsHaulageResultMapping.FieldMappings;
                    }

                    // The format combo stays hidden and empty for Gems, so the format is fixed
                    // here to keep SelectedOutputFormat non-null.
                    SelectedOutputFormat = selectedItem.Formats.First();
                }
                else
                {
                    //hide gems controls and show file based controls
                    _gemsWorkspaceLayoutControl.Visibility = _gemsFieldMappingsLayoutControl.Visibility = LayoutVisibility.Never;

                    _outputFileLayoutControl.Visibility = _outputFormatLayoutControl.Visibility = LayoutVisibility.Always;

                    // Only the current product's formats are listed, so a format from another
                    // product can never be selected.
                    _outputFormatComboBox.Properties.Items.AddRange(selectedItem.Formats.ToArray());
                    // Preselects the product's preferred format, or nothing if none is marked
                    // preferred.
                    _outputFormatComboBox.SelectedItem = selectedItem.Formats.FirstOrDefault(f => f.IsPreferredByProduct);
                }
            }

            // Runs even when no product is selected, so OK is disabled in that case.
            ValidateControls();
        }

        /// <summary>
        /// Recomputes every error from scratch and enables OK only when none remain. It must run
        /// after any change to the product, the target or the path text.
        /// </summary>
        private void ValidateControls()
        {
            _errorProvider.ClearErrors();
            string filePath;
            // Null when the product list is empty or no default product was found.
            var exportProduct = _outputProductComboBox.SelectedItem as ExportProductDisplay;
            if (exportProduct == null)
            {
                _okButton.Enabled = false;
                return;
            }

            switch (exportProduct.ProductType)
            {
                case ProductType.GEMS:
                    // Gems requires a chosen workspace target. Anything else, including null, is
                    // an error.
                    if (!(_selectedTarget is GemsGeometrySource))
                        _errorProvider.SetError(_gemsWorkspaceUri, Localizer.Format(() => Resources.Validation_SelectAGemsWorkspace), ErrorType.Critical);
                    break;
                default:
                    // File products reject a non-file target. With no target, the typed text is
                    // checked instead, so a path whose directory does not exist reports that
                    // directory.
                    if (_selectedTarget != null && !(_selectedTarget is FileGeometrySource))
                    {
                        _errorProvider.SetError(_filePathButton, Localizer.Format(() => Resources.Validation_SelectAFile), ErrorType.Critical);
                        break;
                    }
                    // The check runs against the typed text when no target exists, and otherwise
                    // against the target's serialized address. For example, typed
                    // "D:\missing\out.shp" with no target reports "D:\missing".
                    filePath = _selectedTarget == null ? _filePathButton.Text : TargetAddress;
                    if (string.IsNullOrWhiteSpace(filePath))
                        _errorProvider.SetError(_filePathButton, Localizer.Format(() => Resources.Validation_SelectAFile), ErrorType.Critical);
                    else if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                        _errorProvider.SetError(_filePathButton, Localizer.Format(() => Resources.Validation_DirectoryDoesNotExist, Path.GetDirectoryName(filePath)), ErrorType.Critical);
                    break;

            }
            // Relies on the ClearErrors call at the start, so stale errors from a previous product
            // cannot keep OK disabled.
            _okButton.Enabled = !_errorProvider.HasErrors;
        }

        private void _gemsWorkspaceUri_EditValueChanged(object sender, EventArgs e)
        {
            // The mapping editor is pointed at the target's final address, or at an empty string
            // when there is no target.
            _gemsFieldMappingEdit.WorkspaceUrl = _selectedTarget != null ? _selectedTarget.FinalAddress : string.Empty;
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            // Mappings is only set by the constructor that takes field mappings. This runs before
            // the dialog closes with OK, so the scenario defaults are updated, but only for Gems
            // exports.
            if(Mappings != null && _selectedTarget is GemsGeometrySource)
            {
                Mappings.WorkspacseUri = TargetAddress;
                // ToList takes a new list of the editor's current mappings rather than storing the
                // editor's own sequence.
                Mappings.FieldMappings = _gemsFieldMappingEdit.FieldMappings.ToList();
            }            
        }

        /// <summary>
        /// Disposes the designer container, which owns the error provider and the runtime resource
        /// component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private ComboBoxEdit _outputProductComboBox;
        private LayoutControlItem layoutControlItem2;
        private ButtonEdit _filePathButton;
        private LayoutControlItem _outputFileLayoutControl;
        private FlowLayoutPanel flowLayoutPanel1;
        private SimpleButton _cancelButton;
        private SimpleButton _okButton;
        private LayoutControlItem layoutControlItem3;
        private ComboBoxEdit _outputFormatComboBox;
        private LayoutControlItem _outputFormatLayoutControl;
        private LayoutControlItem layoutControlItem4;
        private RuntimeResourceComponent runtimeResourceComponent1;
        private ButtonEdit _gemsWorkspaceUri;
        private LayoutControlItem _gemsWorkspaceLayoutControl;
        private DXErrorProvider _errorProvider;
        private GemsFieldMappingEdit _gemsFieldMappingEdit;
        private LayoutControlItem _gemsFieldMappingsLayoutControl;
        private EmptySpaceItem emptySpaceItem1;

        /// <summary>
        /// Builds the layout and wires every event handler above. The OK and Cancel buttons carry
        /// DialogResults, and AcceptButton and CancelButton bind them to Enter and Escape. So OK
        /// closes the dialog after _okButton_Click runs, but only while it is enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new LayoutControl();
            this._gemsFieldMappingEdit = new GemsFieldMappingEdit();
            this._gemsWorkspaceUri = new ButtonEdit();
            this._outputFormatComboBox = new ComboBoxEdit();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this._cancelButton = new SimpleButton();
            this._okButton = new SimpleButton();
            this._filePathButton = new ButtonEdit();
            this._outputProductComboBox = new ComboBoxEdit();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlItem2 = new LayoutControlItem();
            this._outputFileLayoutControl = new LayoutControlItem();
            this.layoutControlItem3 = new LayoutControlItem();
            this._outputFormatLayoutControl = new LayoutControlItem();
            this._gemsWorkspaceLayoutControl = new LayoutControlItem();
            this._gemsFieldMappingsLayoutControl = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.layoutControlItem4 = new LayoutControlItem();
            this._errorProvider = new DXErrorProvider(this.components);
            this.runtimeResourceComponent1 = new RuntimeResourceComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gemsWorkspaceUri.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._outputFormatComboBox.Properties)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._filePathButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._outputProductComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._outputFileLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._outputFormatLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gemsWorkspaceLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gemsFieldMappingsLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this._gemsFieldMappingEdit);
            this.layoutControl1.Controls.Add(this._gemsWorkspaceUri);
            this.layoutControl1.Controls.Add(this._outputFormatComboBox);
            this.layoutControl1.Controls.Add(this.flowLayoutPanel1);
            this.layoutControl1.Controls.Add(this._filePathButton);
            this.layoutControl1.Controls.Add(this._outputProductComboBox);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(222, 336, 707, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(484, 162);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // _gemsFieldMappingEdit
            // 
            this._gemsFieldMappingEdit.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._gemsFieldMappingEdit.Location = new System.Drawing.Point(102, 108);
            this._gemsFieldMappingEdit.Name = "_gemsFieldMappingEdit";
            this._gemsFieldMappingEdit.Size = new System.Drawing.Size(353, 20);
            this._gemsFieldMappingEdit.TabIndex = 5;
            // 
            // _gemsWorkspaceUri
            // 
            this._errorProvider.SetIconAlignment(this._gemsWorkspaceUri, ErrorIconAlignment.MiddleRight);
            this._gemsWorkspaceUri.Location = new System.Drawing.Point(102, 84);
            this._gemsWorkspaceUri.Margin = new System.Windows.Forms.Padding(3, 3, 23, 3);
            this._gemsWorkspaceUri.Name = "_gemsWorkspaceUri";
            this._gemsWorkspaceUri.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this._gemsWorkspaceUri.Properties.ReadOnly = true;
            this._gemsWorkspaceUri.Size = new System.Drawing.Size(353, 20);
            this._gemsWorkspaceUri.StyleController = this.layoutControl1;
            this._gemsWorkspaceUri.TabIndex = 4;
            this._gemsWorkspaceUri.ButtonClick += new ButtonPressedEventHandler(this._gemsWorkspaceUri_ButtonClick);
            this._gemsWorkspaceUri.EditValueChanged += new EventHandler(this._gemsWorkspaceUri_EditValueChanged);
            // 
            // _outputFormatComboBox
            // 
            this._outputFormatComboBox.Location = new System.Drawing.Point(102, 36);
            this._outputFormatComboBox.Name = "_outputFormatComboBox";
            this._outputFormatComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this._outputFormatComboBox.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this._outputFormatComboBox.Size = new System.Drawing.Size(353, 20);
            this._outputFormatComboBox.StyleController = this.layoutControl1;
            this._outputFormatComboBox.TabIndex = 1;
            this._outputFormatComboBox.SelectedValueChanged += new EventHandler(this._outputFormatComboBox_SelectedValueChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this._cancelButton);
            this.flowLayoutPanel1.Controls.Add(this._okButton);
            this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 142);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(443, 29);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(366, 2);
            this._cancelButton.Margin = new System.Windows.Forms.Padding(2);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 1;
            this._cancelButton.Text = "&Cancel";
            // 
            // _okButton
            // 
            this._okButton.DialogResult = DialogResult.OK;
            this._okButton.Location = new System.Drawing.Point(286, 3);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.TabIndex = 0;
            this._okButton.Text = "Ok";
            this._okButton.Click += new EventHandler(this._okButton_Click);
            // 
            // _filePathButton
            // 
            this._errorProvider.SetIconAlignment(this._filePathButton, ErrorIconAlignment.MiddleRight);
            this._filePathButton.Location = new System.Drawing.Point(102, 60);
            this._filePathButton.Name = "_filePathButton";
            this._filePathButton.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this._filePathButton.Size = new System.Drawing.Size(353, 20);
            this._filePathButton.StyleController = this.layoutControl1;
            this._filePathButton.TabIndex = 2;
            this._filePathButton.ButtonClick += new ButtonPressedEventHandler(this._filePathButton_ButtonClick);
            this._filePathButton.EditValueChanged += new EventHandler(this._filePathButton_EditValueChanged);
            // 
            // _outputProductComboBox
            // 
            this._outputProductComboBox.Location = new System.Drawing.Point(102, 12);
            this._outputProductComboBox.Name = "_outputProductComboBox";
            this._outputProductComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this._outputProductComboBox.Size = new System.Drawing.Size(353, 20);
            this._outputProductComboBox.StyleController = this.layoutControl1;
            this._outputProductComboBox.TabIndex = 0;
            this._outputProductComboBox.SelectedValueChanged += new EventHandler(this._outputProductComboBox_SelectedValueChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem2,
            this._outputFileLayoutControl,
            this.layoutControlItem3,
            this._outputFormatLayoutControl,
            this._gemsWorkspaceLayoutControl,
            this._gemsFieldMappingsLayoutControl,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(467, 183);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this._outputProductComboBox;
            this.layoutControlItem2.CustomizationFormText = "Product:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(447, 24);
            this.layoutControlItem2.Text = "Product:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(87, 13);
            // 
            // _outputFileLayoutControl
            // 
            this._outputFileLayoutControl.Control = this._filePathButton;
            this._outputFileLayoutControl.CustomizationFormText = "File Path:";
            this._outputFileLayoutControl.Location = new System.Drawing.Point(0, 48);
            this._outputFileLayoutControl.Name = "_outputFileLayoutControl";
            this._outputFileLayoutControl.Size = new System.Drawing.Size(447, 24);
            this._outputFileLayoutControl.Text = "File Path:";
            this._outputFileLayoutControl.TextSize = new System.Drawing.Size(87, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.flowLayoutPanel1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 130);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 33);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(104, 33);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(447, 33);
            this.layoutControlItem3.SizeConstraintsType = SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // _outputFormatLayoutControl
            // 
            this._outputFormatLayoutControl.Control = this._outputFormatComboBox;
            this._outputFormatLayoutControl.CustomizationFormText = "Output Format:";
            this._outputFormatLayoutControl.Location = new System.Drawing.Point(0, 24);
            this._outputFormatLayoutControl.Name = "_outputFormatLayoutControl";
            this._outputFormatLayoutControl.Size = new System.Drawing.Size(447, 24);
            this._outputFormatLayoutControl.Text = "Output Format:";
            this._outputFormatLayoutControl.TextSize = new System.Drawing.Size(87, 13);
            // 
            // _gemsWorkspaceLayoutControl
            // 
            this._gemsWorkspaceLayoutControl.Control = this._gemsWorkspaceUri;
            this._gemsWorkspaceLayoutControl.CustomizationFormText = "WorkspaceName";
            this._gemsWorkspaceLayoutControl.Location = new System.Drawing.Point(0, 72);
            this._gemsWorkspaceLayoutControl.Name = "_gemsWorkspaceLayoutControl";
            this._gemsWorkspaceLayoutControl.Size = new System.Drawing.Size(447, 24);
            this._gemsWorkspaceLayoutControl.Text = "Workspace Name:";
            this._gemsWorkspaceLayoutControl.TextSize = new System.Drawing.Size(87, 13);
            // 
            // _gemsFieldMappingsLayoutControl
            // 
            this._gemsFieldMappingsLayoutControl.Control = this._gemsFieldMappingEdit;
            this._gemsFieldMappingsLayoutControl.CustomizationFormText = "Field Mapping";
            this._gemsFieldMappingsLayoutControl.Location = new System.Drawing.Point(0, 96);
            this._gemsFieldMappingsLayoutControl.MaxSize = new System.Drawing.Size(0, 24);
            this._gemsFieldMappingsLayoutControl.MinSize = new System.Drawing.Size(194, 24);
            this._gemsFieldMappingsLayoutControl.Name = "_gemsFieldMappingsLayoutControl";
            this._gemsFieldMappingsLayoutControl.Size = new System.Drawing.Size(447, 24);
            this._gemsFieldMappingsLayoutControl.SizeConstraintsType = SizeConstraintsType.Custom;
            this._gemsFieldMappingsLayoutControl.Text = "Field Mapping:";
            this._gemsFieldMappingsLayoutControl.TextSize = new System.Drawing.Size(87, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 120);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(447, 10);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this._outputProductComboBox;
            this.layoutControlItem4.CustomizationFormText = "Output Product:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem2";
            this.layoutControlItem4.Size = new System.Drawing.Size(365, 24);
            this.layoutControlItem4.Text = "Output Product:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(78, 13);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // SaveGeometryDialog
            // 
            this.AcceptButton = this._okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(484, 162);
            this.Controls.Add(this.layoutControl1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(550, 250);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 200);
            this.Name = "SaveGeometryDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Save Geometry";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gemsWorkspaceUri.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._outputFormatComboBox.Properties)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._filePathButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._outputProductComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._outputFileLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._outputFormatLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gemsWorkspaceLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gemsFieldMappingsLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Combo item for one product. ToString supplies the text shown in the product list.
        /// </summary>
        private class ExportProductDisplay
        {
            /// <summary>
            /// All formats of one product, taken from one GroupBy group, so the list is never
            /// empty.
            /// </summary>
            public IList<GeometrySourceTypeInfo> Formats { get; set; }
            /// <summary>
            /// The sort key for the product list and the key that PopulateOutputFormatSelector
            /// branches on to choose the Gems or file layout.
            /// </summary>
            public ProductType ProductType { get; set; }
            /// <summary>
            /// The enum name is shown as the product's label in the combo.
            /// </summary>
            public override string ToString() {
                return ProductType.ToString();
            }
        }
    }
}
