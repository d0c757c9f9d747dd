using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.RunTimeCustomisation
{
	/// <summary>
	/// Edits the text of a resource that holds one string (an ITextResource): a memo box whose
	/// every change is written straight into the resource.
	/// </summary>
	public class SimpleStringResourceEditor : UserControl, IRuntimeResourceEditor
	{
		private readonly MemoEdit memoEdit;
		private RuntimeResource resource;

		public SimpleStringResourceEditor()
		{
			memoEdit = new MemoEdit { Dock = DockStyle.Fill, Name = "memoEdit" };
			memoEdit.EditValueChanged += MemoEditEditValueChanged;
			Controls.Add(memoEdit);
			Size = new System.Drawing.Size(300, 120);
		}

		public RuntimeResource Resource
		{
			get { return resource; }
			set
			{
				resource = value;
				var text = value as ITextResource;
				memoEdit.Text = text != null ? text.Text ?? string.Empty : string.Empty;
				memoEdit.Properties.ReadOnly = text == null;
			}
		}

		private void MemoEditEditValueChanged(object sender, EventArgs e)
		{
			var text = resource as ITextResource;
			if (text != null)
			{
				text.Text = memoEdit.Text;
			}
		}
	}
}
