/*
 * Wraps the constraint editor in a dialog whose OK and Cancel buttons return DialogResult.OK or
 * Cancel. The ConstraintEditor property gives callers the embedded editor.
 */
namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	using DevExpress.XtraEditors;
	using MineSched.UI.Core.Properties;
	using MineSched.UI.DX;
	using MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor;
	using System.Windows.Forms;
	
	
	// ReSharper disable InconsistentNaming

	public partial class ConstraintEditorForm : XtraForm
	{
		public ConstraintEditorForm()
		{
			InitializeComponent();
			this.Icon = Resources.minesched_icon;
		}

		public MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor.ConstraintEditor ConstraintEditor
		{
			get { return constraintEditor1; }
		}
	}
	// ReSharper restore InconsistentNaming
}
