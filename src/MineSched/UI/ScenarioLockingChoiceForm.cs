/*
 * Asks the user what to do with a scenario file that another user has locked: try again, copy,
 * cancel or open anyway. When shown, the form asks ScenarioLocker who holds the lock. If nobody
 * does, it closes at once with OK and TryAgain; otherwise it shows the first line of the holder
 * text. The radio group's value string drives Choice, and UpdateButtons keeps OK disabled until a
 * choice is made. For open-anyway, OK also stays disabled until the confirmation box is ticked.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Model.IO;

namespace MineSched.UI
{
	public partial class ScenarioLockingChoiceForm : XtraForm
	{
		public ScenarioLockingChoiceForm(string filename)
		{
			_Filename = filename;
			InitializeComponent();
		}

		[MineSched.Util.Localization.NonLocalised]
		public enum ChoiceEnum
		{
			TryAgain,
			Copy,
			Cancel,
			OpenAnyway,
			Nothing					// shouldn't come if the OK button is pressed
		}

		public ChoiceEnum Choice
		{
			get
			{
				// A null or unrecognised value maps to Nothing, which is what Choice returns
				// before any option is picked.
				string s = radioChoice.EditValue == null ? "" : radioChoice.EditValue.ToString();
				switch(s)
				{
					case "tryagain": 
						return ChoiceEnum.TryAgain;
					case "cancel": 
						return ChoiceEnum.Cancel;
					case "copy": 
						return ChoiceEnum.Copy;
					case "ignore": 
						return ChoiceEnum.OpenAnyway;
					default: 
						return ChoiceEnum.Nothing;
				}
			}
		}

		void UpdateButtons()
		{
			switch(Choice)
			{
				case ChoiceEnum.TryAgain: 
				case ChoiceEnum.Copy: 
				case ChoiceEnum.Cancel: 
					panelDoubleCheck.Visible = false;
					butOk.Enabled = true;
					break;
				case ChoiceEnum.OpenAnyway: 
					// Opening anyway needs the extra tick. The check box's change event is wired
					// to the same handler, so ticking it re-runs this method.
					butOk.Enabled = checkEditIAmSure.Checked;
					panelDoubleCheck.Visible = true;
					break;
				default: 
					butOk.Enabled = false;
					panelDoubleCheck.Visible = false;
					break;
			}
		}

		private void radioChoice_EditValueChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void butOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			// if cancel is pressed, the user cannot open and so cannot save...
			radioChoice.EditValue = "cancel";
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private string _Filename;

		private void ScenarioLockingChoiceForm_Shown(object sender, EventArgs e)
		{
			// check if it is locked...
			string locked_by = ScenarioLocker.GetLockedBy(_Filename);
			if(locked_by == null)
			{
				// With no lock, the dialog reports TryAgain with OK so the caller simply retries
				// opening.
				radioChoice.EditValue = "tryagain";
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				// For example, holder text "line1" + NewLine + "line2" shows only "line1".
				if(locked_by.Contains(System.Environment.NewLine))
				{
					// cut off at the first newline...
					locked_by = locked_by.Substring(0, locked_by.IndexOf(System.Environment.NewLine));
				}
				labelOtherUser.Text = locked_by;
			}
			// With nothing selected yet, this disables OK and hides the confirmation panel.
			UpdateButtons();
		}
	}
}
