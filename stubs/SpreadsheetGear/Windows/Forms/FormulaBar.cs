// Stand-in for SpreadsheetGear (not served here): a formula bar that works with the workbook view beside it,
// showing the active cell's address and formula and entering what is typed into the cell.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    [ToolboxItem(true)]
    public class FormulaBar : UserControl
    {
        private readonly Label address;
        private readonly TextBox formula;
        private WorkbookView view;

        public FormulaBar()
        {
            address = new Label { Dock = DockStyle.Left, Width = 80, TextAlign = ContentAlignment.MiddleLeft };
            formula = new TextBox { Dock = DockStyle.Fill };
            formula.KeyDown += Formula_KeyDown;
            Controls.Add(formula);
            Controls.Add(address);
            Height = formula.PreferredHeight + 2;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
            {
                Parent.ControlAdded += (s, a) => FindView();
                Parent.ControlRemoved += (s, a) => FindView();
            }
            FindView();
        }

        private void FindView()
        {
            var found = Parent == null ? null : Parent.Controls.OfType<WorkbookView>().FirstOrDefault(v => !v.IsDisposed);
            if (found == view) return;
            if (view != null)
            {
                view.RangeSelectionChanged -= View_RangeSelectionChanged;
                view.RangeChanged -= View_RangeChanged;
            }
            view = found;
            if (view != null)
            {
                view.RangeSelectionChanged += View_RangeSelectionChanged;
                view.RangeChanged += View_RangeChanged;
            }
            ShowActiveCell();
        }

        private void View_RangeSelectionChanged(object sender, RangeSelectionChangedEventArgs e)
        {
            ShowActiveCell();
        }

        private void View_RangeChanged(object sender, RangeChangedEventArgs e)
        {
            ShowActiveCell();
        }

        private void ShowActiveCell()
        {
            var selection = view == null ? null : view.RangeSelection;
            address.Text = selection == null ? "" : selection[0, 0].GetAddress(false, false, ReferenceStyle.A1, false, null);
            formula.Text = selection == null ? "" : selection[0, 0].Formula;
            formula.ReadOnly = view == null || !view.AllowEditCommands;
        }

        private void Formula_KeyDown(object sender, KeyEventArgs e)
        {
            if (view == null) return;
            if (e.KeyCode == Keys.Enter)
            {
                var selection = view.RangeSelection;
                if (selection != null && view.AllowEditCommands)
                    view.ActiveCommandManager.Execute(new EnterCommand(selection[0, 0], formula.Text));
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                ShowActiveCell();
                e.Handled = e.SuppressKeyPress = true;
            }
        }
    }
}
