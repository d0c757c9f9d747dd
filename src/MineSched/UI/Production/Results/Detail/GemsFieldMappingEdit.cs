/*
 * Edits, in one read-only line, the mappings from offered values to the columns of a table in a
 * workspace. The owner fills the offered values from an enum and sets the workspace address and
 * the current mappings. The line then shows how many of those mappings ValidMappings keeps. The
 * ellipsis button builds a modal dialog around GemsFieldMappingPanel and loads it from this
 * control's state; on OK it copies the panel's mappings back and raises FieldMappingsChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.Model;
using MineSched.Model.GraphicalOutput;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.Production.Results.Detail
{
    /// <summary>
    /// A one-line editor of the mapping of a graphical output's values onto the columns of a GEMS
    /// table: it shows how many values are mapped, and its button opens the mapping panel for the
    /// output's workspace.
    /// </summary>
    public class GemsFieldMappingEdit : XtraUserControl
    {
        /// <summary>
        /// Empty until SetFieldValuesFromEnum runs, and only handed to the panel when the dialog
        /// opens, so a later call affects the next dialog only.
        /// </summary>
        private List<GemsFieldValueInfo> fieldValues = new List<GemsFieldValueInfo>();
        private List<GemsFieldMapping> fieldMappings = new List<GemsFieldMapping>();

        private System.ComponentModel.IContainer components = null;
        private ButtonEdit buttonEditMappings;

        /// <summary>
        /// InitializeComponent must run first because UpdateText writes to the button editor it
        /// creates; with no mappings yet the line reads "0 field(s) mapped".
        /// </summary>
        public GemsFieldMappingEdit()
        {
            InitializeComponent();
            UpdateText();
        }

        /// <summary>
        /// Raised when the user has changed the mappings.
        /// </summary>
        public event EventHandler FieldMappingsChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string WorkspaceUrl { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<GemsFieldMapping> FieldMappings
        {
            get { return fieldMappings; }
            set
            {
                // ToList copies the sequence, so later changes to the caller's collection do not
                // reach the stored mappings or the shown count.
                fieldMappings = value == null ? new List<GemsFieldMapping>() : value.ToList();
                UpdateText();
            }
        }

        /// <summary>
        /// Offers one value a member of the enum, shown by its localised name, with the column
        /// types the dictionary gives for it.
        /// </summary>
        public void SetFieldValuesFromEnum(Type enumType, Dictionary<object, IEnumerable<Type>> allowableTypes)
        {
            // Each enum member becomes one offered value, and a member with no key in the
            // dictionary gets an empty type array; for example, an enum of three members with two
            // keys yields three values, the third with no types.
            fieldValues = Enum.GetValues(enumType).Cast<object>()
                .Select(value => new GemsFieldValueInfo(value,
                    EnumLocalizer.GetEnumDisplayValue(enumType, null, value, Properties.Resources.Culture, Properties.Resources.ResourceManager, RuntimeResourceManager.Default),
                    allowableTypes.ContainsKey(value) ? allowableTypes[value].ToArray() : new Type[0]))
                .ToList();
        }

        private void UpdateText()
        {
            // Only mappings that ValidMappings keeps are counted, so if two of three pass, the
            // line reads "2 field(s) mapped".
            buttonEditMappings.Text = string.Format("{0} field(s) mapped", fieldMappings.ValidMappings().Count());
        }

        private void buttonEditMappings_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The form and the panel are both disposed when the dialog closes, which is why the
            // panel's mappings are read inside the using block.
            using (var form = new XtraForm())
            using (var panel = new GemsFieldMappingPanel())
            {
                var buttons = new PanelControl { Dock = DockStyle.Bottom, Height = 40 };
                var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(8, 8) };
                var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(100, 8) };
                buttons.Controls.Add(ok);
                buttons.Controls.Add(cancel);
                panel.Dock = DockStyle.Fill;
                // The panel is added before the button bar so the bar docks to the bottom first
                // and the filled panel takes only the space left.
                form.Controls.Add(panel);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.ClientSize = new System.Drawing.Size(560, 420);
                form.StartPosition = FormStartPosition.CenterParent;
                form.Text = "GEMS Field Mapping";

                // The panel clears its mappings when the workspace, table or values change, so the
                // mappings go in last.
                panel.WorkspaceUrl = WorkspaceUrl;
                panel.FieldValues = fieldValues;
                var first = fieldMappings.FirstOrDefault();
                panel.SelectedTableName = first != null ? first.TableName : string.Empty;
                panel.FieldMappings = fieldMappings;

                if (form.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    // Cancel leaves the mappings and the text untouched; on OK the setter copies
                    // the panel's list and refreshes the count before subscribers are told.
                    FieldMappings = panel.FieldMappings;
                    if (FieldMappingsChanged != null)
                    {
                        FieldMappingsChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonEditMappings = new ButtonEdit();
            this.SuspendLayout();
            // 
            // buttonEditMappings
            // 
            this.buttonEditMappings.Dock = DockStyle.Fill;
            this.buttonEditMappings.Name = "buttonEditMappings";
            this.buttonEditMappings.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Ellipsis) });
            this.buttonEditMappings.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.buttonEditMappings.ButtonClick += new ButtonPressedEventHandler(this.buttonEditMappings_ButtonClick);
            // 
            // GemsFieldMappingEdit
            // 
            this.Controls.Add(this.buttonEditMappings);
            this.MinimumSize = new System.Drawing.Size(0, 20);
            this.Name = "GemsFieldMappingEdit";
            this.Size = new System.Drawing.Size(500, 20);
            this.ResumeLayout(false);
        }
    }
}
