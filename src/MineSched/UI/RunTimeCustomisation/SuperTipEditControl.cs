/*
 * Shows three editors for the title, content and footer of a super tooltip resource and copies
 * their text back into the resource on every edit. Assigning Resource fills the editors while a
 * guard flag is raised, so filling them does not write anything back. After that, any change
 * writes all three texts at once. A resource of another type leaves the control with blank fields
 * and nothing to write to.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.RunTimeCustomisation
{
	/// <summary>
	/// Edits a SuperToolTipResource: title, content and footer, each written into the resource as
	/// it changes.
	/// </summary>
	public class SuperTipEditControl : UserControl, IRuntimeResourceEditor
	{
		private readonly TextEdit titleEdit;
		private readonly MemoEdit contentEdit;
		private readonly TextEdit footerEdit;
		private SuperToolTipResource resource;
		private bool loading;

		public SuperTipEditControl()
		{
			// Labels sit in an auto-sized first column and the editors fill the second. The
			// content row takes all spare height, while the title and footer rows keep their
			// natural size.
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
			layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

			titleEdit = new TextEdit { Dock = DockStyle.Fill, Name = "titleEdit" };
			contentEdit = new MemoEdit { Dock = DockStyle.Fill, Name = "contentEdit" };
			footerEdit = new TextEdit { Dock = DockStyle.Fill, Name = "footerEdit" };
			layout.Controls.Add(new LabelControl { Text = "Title", Anchor = AnchorStyles.Left }, 0, 0);
			layout.Controls.Add(titleEdit, 1, 0);
			layout.Controls.Add(new LabelControl { Text = "Content", Anchor = AnchorStyles.Left | AnchorStyles.Top }, 0, 1);
			layout.Controls.Add(contentEdit, 1, 1);
			layout.Controls.Add(new LabelControl { Text = "Footer", Anchor = AnchorStyles.Left }, 0, 2);
			layout.Controls.Add(footerEdit, 1, 2);
			Controls.Add(layout);
			Size = new System.Drawing.Size(320, 180);

			titleEdit.EditValueChanged += EditValueChanged;
			contentEdit.EditValueChanged += EditValueChanged;
			footerEdit.EditValueChanged += EditValueChanged;
		}

		public RuntimeResource Resource
		{
			get { return resource; }
			set
			{
				resource = value as SuperToolTipResource;
				// Each Text assignment below raises EditValueChanged. Without the flag, the first
				// assignment would copy the old content and footer into the new resource.
				loading = true;
				titleEdit.Text = resource != null ? resource.Title ?? string.Empty : string.Empty;
				contentEdit.Text = resource != null ? resource.Content ?? string.Empty : string.Empty;
				footerEdit.Text = resource != null ? resource.Footer ?? string.Empty : string.Empty;
				loading = false;
			}
		}

		private void EditValueChanged(object sender, EventArgs e)
		{
			// Writes all three fields, not only the one that changed, so the resource always
			// matches the editors.
			if (resource != null && !loading)
			{
				resource.Title = titleEdit.Text;
				resource.Content = contentEdit.Text;
				resource.Footer = footerEdit.Text;
			}
		}
	}
}
