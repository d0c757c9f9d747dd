namespace MineSched.WinForms.RunTimeCustomisation
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    using MineSched.Util.RuntimeResources;

    /// <summary>
    /// Dialog that edits one runtime resource of a target on a container, for a chosen culture,
    /// with the editor the resource offers. Choosing a culture loads what is stored for it. After
    /// OK, <see cref="RuntimeResource"/> holds the edited resource and <see cref="Culture"/> the
    /// culture it is for.
    /// </summary>
    public class RuntimeResourceForm : Form
    {
        private readonly RuntimeResource resource;
        private readonly RuntimeResourceManager manager;
        private readonly string container;
        private readonly string target;
        private readonly IRuntimeResourceEditor editor;
        private readonly ComboBox cultureBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="RuntimeResourceForm"/> class.
        /// </summary>
        /// <param name="resource">The resource to edit.</param>
        /// <param name="manager">The manager holding the stored resources.</param>
        /// <param name="container">The name of the container (form or control) of the target.</param>
        /// <param name="target">The target within the container.</param>
        /// <param name="friendlyName">The name of the kind of resource, for the title.</param>
        public RuntimeResourceForm(RuntimeResource resource, RuntimeResourceManager manager, string container, string target, string friendlyName)
        {
            this.resource = resource;
            this.manager = manager;
            this.container = container;
            this.target = target;
            this.Culture = Thread.CurrentThread.CurrentUICulture;

            this.Text = friendlyName;
            this.Size = new Size(520, 360);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            layout.Controls.Add(new Label { Text = "Target", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(new Label { Text = container + "." + target, AutoSize = true, Anchor = AnchorStyles.Left }, 1, 0);

            layout.Controls.Add(new Label { Text = "Culture", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            this.cultureBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill, DisplayMember = "DisplayName" };
            var cultures = manager.KnownCultures.ToList();
            if (!cultures.Any(c => c.Name == this.Culture.Name))
            {
                cultures.Add(this.Culture);
            }

            this.cultureBox.Items.AddRange(cultures.OrderBy(c => c.DisplayName).Cast<object>().ToArray());
            this.cultureBox.SelectedItem = cultures.First(c => c.Name == this.Culture.Name);
            this.cultureBox.SelectedIndexChanged += (sender, e) => this.ChangeCulture((CultureInfo)this.cultureBox.SelectedItem);
            layout.Controls.Add(this.cultureBox, 1, 1);

            this.editor = resource.GetEditor();
            this.editor.Resource = resource;
            var editorControl = this.editor as Control;
            if (editorControl != null)
            {
                editorControl.Dock = DockStyle.Fill;
                layout.Controls.Add(editorControl, 0, 2);
                layout.SetColumnSpan(editorControl, 2);
            }

            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            layout.Controls.Add(buttons, 0, 3);
            layout.SetColumnSpan(buttons, 2);

            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.Controls.Add(layout);
        }

        /// <summary>
        /// Gets the edited resource.
        /// </summary>
        public RuntimeResource RuntimeResource
        {
            get { return this.resource; }
        }

        /// <summary>
        /// Gets the culture the edited resource is for.
        /// </summary>
        public CultureInfo Culture { get; private set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.editor.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows what is stored for the target in the culture (or its parents); with nothing
        /// stored, the resource keeps its current values.
        /// </summary>
        private void ChangeCulture(CultureInfo culture)
        {
            this.Culture = culture;
            var attribute = (RuntimeResourceAttribute)Attribute.GetCustomAttribute(this.resource.GetType(), typeof(RuntimeResourceAttribute));
            var stored = attribute != null ? this.manager.GetResource(this.container, this.target, attribute.Name, culture) : null;
            if (stored != null)
            {
                this.resource.CopyFrom(stored);
                this.editor.Resource = this.resource;
            }
        }
    }
}
