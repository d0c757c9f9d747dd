using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.UI.DX;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.UI.Production.Results.Detail
{
    /// <summary>
    /// The part GraphicalOutputBenchPlans and GraphicalOutputEOP share: captioned rows bound to one
    /// graphical output setting of the scenario, an Active box the other rows follow, and a file
    /// type list drawn from what the selected product writes.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class GraphicalOutputSettingsPanel : ScenarioAwareControl
    {
        protected readonly BindingSource Settings = new BindingSource();
        protected readonly MineSchedCheckEdit EditActive = new MineSchedCheckEdit();
        protected readonly LookUpEdit LookUpEditFileType = new LookUpEdit();
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
        private ProductType productType = ProductType.Vulcan;

        protected GraphicalOutputSettingsPanel()
        {
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Controls.Add(table);
            EditActive.Properties.Caption = "Active";
            EditActive.CheckedChanged += (sender, e) => UpdateView();
        }

        public ProductType SelectedProduct
        {
            get { return productType; }
            set
            {
                productType = value;
                UpdateFileTypes();
                UpdateView();
            }
        }

        public abstract bool IsCompatibleWithSelectedProduct { get; }

        /// <summary>
        /// The file types of the selected product the output can be written as.
        /// </summary>
        protected abstract IEnumerable<GeometrySourceTypeInfo> FileTypes { get; }

        protected void AddRow(string caption, BaseEdit editor, string member)
        {
            editor.Dock = DockStyle.Fill;
            editor.DataBindings.Add("EditValue", Settings, member, true, DataSourceUpdateMode.OnPropertyChanged);
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(new LabelControl { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
            table.Controls.Add(editor, 1, table.RowCount);
            table.RowCount++;
        }

        protected void UpdateFileTypes()
        {
            GeometryFileTypeLookupEditItem.InitialiseLookupEdit(LookUpEditFileType, FileTypes.OfType<GeometryFileTypeInfo>());
        }

        /// <summary>
        /// Every setting but Active follows the Active box, and all stay disabled while the
        /// product can't take the output.
        /// </summary>
        protected void UpdateView()
        {
            foreach (BaseEdit editor in table.Controls.OfType<BaseEdit>().Where(c => c != EditActive))
                editor.Enabled = EditActive.Checked && IsCompatibleWithSelectedProduct;
        }
    }
}
