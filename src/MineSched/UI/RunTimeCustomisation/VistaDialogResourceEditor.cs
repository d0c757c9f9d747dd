using System;
using System.Windows.Forms;
using System.Xml.Linq;
using MineSched.UI.DX;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.RunTimeCustomisation
{
	/// <summary>
	/// Edits a VistaDialogRuntimeResource: the dialog's XML above, a live preview of it below.
	/// Text that parses (with the dialog DTD) becomes the resource's DialogXML and is previewed;
	/// text that does not parse leaves both as they were.
	/// </summary>
	public class VistaDialogResourceEditor : UserControl, IRuntimeResourceEditor
	{
		private readonly DialogEditor dialogEditor;
		private readonly DialogPreview dialogPreview;
		private VistaDialogRuntimeResource resource;

		public VistaDialogResourceEditor()
		{
			var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
			dialogEditor = new DialogEditor { Dock = DockStyle.Fill, Name = "dialogEditor" };
			dialogPreview = new DialogPreview { Dock = DockStyle.Fill, Name = "dialogPreview" };
			split.Panel1.Controls.Add(dialogEditor);
			split.Panel2.Controls.Add(dialogPreview);
			Controls.Add(split);
			Size = new System.Drawing.Size(480, 420);
			dialogEditor.DialogXMLChanged += DialogEditorDialogXMLChanged;
		}

		public RuntimeResource Resource
		{
			get { return resource; }
			set
			{
				resource = value as VistaDialogRuntimeResource;
				dialogEditor.ReadOnly = resource == null;
				// The whole document, DOCTYPE included, so the text parses against the dialog DTD.
				dialogEditor.DialogXML = resource != null && resource.DialogXML != null
					? resource.DialogXML.ToString()
					: string.Empty;
				if (resource != null && resource.DialogXML != null && resource.DialogXML.Root != null)
				{
					dialogPreview.DialogXML = resource.DialogXML;
				}
			}
		}

		private void DialogEditorDialogXMLChanged(object sender, EventArgs e)
		{
			if (resource == null)
			{
				return;
			}
			XDocument doc;
			try
			{
				doc = VistaDialog.ParseXML(dialogEditor.DialogXML);
			}
			catch (Exception)
			{
				return;
			}
			resource.DialogXML = doc;
			dialogPreview.DialogXML = doc;
		}
	}
}
