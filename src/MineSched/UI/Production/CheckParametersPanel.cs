using System;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using MineSched.UI.DX;
using MineSched.UI.Licencing;
using MineSched.UI.ErrorHandling;
using PropertyResources = MineSched.UI.Properties.DialogResources;

using ResultsReporter = MineSched.Logic.Scheduling.CheckInputHelper;
using MineSched.UI.Dialogs;
using System.IO;
using MineSched.Logic.Scheduling;
using MineSched.Logic.Properties;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Licensing;

namespace MineSched.UI.Production
{

	/// <summary>
	/// Provides a widget for running the check input tool and reporting errors and warnings
	/// </summary>
	public partial class CheckParametersPanel : ScenarioAwareControl
	{
		#region Fields

		private ResultsReporter.CheckInputStatus _Status;
		private string _ParameterGroups;
		
		#endregion
		
		#region Construction
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CheckParametersPanel"/> class.
		/// </summary>
		public CheckParametersPanel()
		{
			InitializeComponent();
			// Tab headers are hidden so the user cannot pick a page. The page shown always follows
			// _Status through UpdateVisibleComponents.
			xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False; 


		}

		#endregion
		#region Properties

		/// <summary>
		/// Gets the check input status.
		/// </summary>
		public ResultsReporter.CheckInputStatus Status { get { return this._Status; } }

		#endregion
		#region Event handling

		/// <summary>
		/// This method is called when a new scenario is connected
		/// to the panel.
		/// </summary>
		protected override void OnConnectScenario()
		{
			// Update the status according to the current scenario
			UpdateStatusFromResults();
		}
		
		/// <summary>
		/// Updates the status by reading the results file.
		/// </summary>
		private void UpdateStatusFromResults()
		{
			// By default, set the status to unknown
			_Status = ResultsReporter.CheckInputStatus.Unknown;

			// Try to read the file
			if (this.CurrentScenario != null)
			{
				// Open the output file
				string resultsFile = this.ResultsFileFullPath;
				// With no earlier results file, the status stays Unknown.
				if (File.Exists(resultsFile))
				{
					// Now read the results
					int nErrors = 0, nWarnings = 0, nMessages = 0;
					// Only the status is kept from an earlier run. The counts are discarded, so
					// the counts passed to the results form come only from a fresh run.
					_Status = ResultsReporter.ParseCheckInputResults(resultsFile,
						out nErrors, out nWarnings, out nMessages);
				}
			}

			// Update the visible components to match the status
			UpdateVisibleComponents();
		}
		
		/// <summary>
		/// Updates the visible components to match the status.
		/// </summary>
		private void UpdateVisibleComponents()
		{
			// Only Pass and Fail have their own pages. Unknown, and any other value, falls through
			// to the unknown page.
			switch (_Status)
			{
				case ResultsReporter.CheckInputStatus.Passed:
					XtraTabControlHelper.SetActivePage(this.xtraTabControl1, this.xtraTabPagePassed);
					break;
				case ResultsReporter.CheckInputStatus.Failed:
					XtraTabControlHelper.SetActivePage(this.xtraTabControl1, this.xtraTabPageFailed);
					break;
				default:
					XtraTabControlHelper.SetActivePage(this.xtraTabControl1, this.xtraTabPageUnknown);
					break;
			}
		}

		/// <summary>
		/// Gets the full path to the results file.
		/// </summary>
		private string ResultsFileFullPath
		{
			get
			{
				// Stays empty when no scenario is connected. Callers check CurrentScenario before
				// using the path.
				string resultsFilePath = "";
				if (CurrentScenario != null)
				{
					string resultsDirectory = SchedulingHelper.EnsureResultsPath(CurrentScenario);
					// The file name is built from ParameterGroups, so panels checking different
					// groups read and write separate results files. Changing ParameterGroups does
					// not re-read the status; that happens only when a scenario is connected.
					resultsFilePath = Path.Combine(resultsDirectory,
						ResultsReporter.CreateResultsFilename(this.ParameterGroups));
				}
				return resultsFilePath;
			}
		}

		/// <summary>
		/// Event handler for the check input button - runs the input checking tool
		/// </summary>
		private void butCheckInput_Click(object sender, EventArgs e)
		{
			try
			{
				if (!LicensingManager.Instance.PromptLicencedForCore()) return;

				// Display constraint validation dialog
				using (ConstraintValidationDialog form = new ConstraintValidationDialog(
					CurrentScenario.ScheduleDefinition.Locations))
				{
					// Any answer but OK ends the click without running the check. The dialog is
					// disposed before the task is queued.
					if (form.ShowDialog(this) != DialogResult.OK) return;
				}

				// Run the input checker - number of fails local variables are required because they are set 
				// inside a lambda action and C# doesn't allow ref to be passed into lambda accesses
				// http://stackoverflow.com/questions/535438/c-sharp-ref-parameter-and-lambda-expressions
				int nErrors = 0;
				int nWarnings = 0;
				int nMessages = 0;
                // The task writes its results into these locals and _Status through this callback.
                // The counts are read only after ProcessAll returns, so they stay zero if the
                // callback has not been called by then.
                Action<ResultsReporter.CheckInputStatus, int, int, int> parseResultsCallback = (status, err, w, m) =>
                {
                    _Status = status;
                    nErrors = err;
                    nWarnings = w;
                    nMessages = m;
                };
                // If preparation fails, nothing is queued and no result dialog is shown. The
                // display is still refreshed below from whatever _Status already holds.
                if (LogicHelpers.SafePrepareParameters(CurrentScenario, null))
                {
                    TaskQueue.Add(Resources.ScriptProgress_CheckParameters,
                        host => ResultsReporter.CreateScript_CheckInput(this.CurrentScenario,
                            this.ResultsFileFullPath, this._ParameterGroups, parseResultsCallback, host));
                    TaskQueue.ProcessAll(Resources.ScriptProgressTitle_CheckParameters);

                    // Report the results
                    ReportResults(nErrors, nWarnings);

                    // Report errors
                    if (_Status == ResultsReporter.CheckInputStatus.Unknown)
                        ReportResultsError();
                }
			}
			catch (Exception)
			{
				// Any exception in the click, including from the licence prompt or the dialog,
				// ends here. The user sees the unexpected-error dialog and the status becomes
				// Unknown before the display refresh.
				ReportResultsError();
			}

			// Update the display to reflect the status
			UpdateVisibleComponents();
		}

		/// <summary>
		/// Reports the results of the scenario check input process.
		/// </summary>
		/// <param name="nErrors">Number of errors, from results.</param>
		/// <param name="nWarnings">Number of warnings, from results.</param>
		private void ReportResults(int nErrors, int nWarnings)
		{
			// If there were no errors
			if (_Status == ResultsReporter.CheckInputStatus.Passed)
			{
				VistaDialog.ShowFromXML(() => PropertyResources.CheckInput_NoErrors);
			}
			else
			if (_Status == ResultsReporter.CheckInputStatus.Failed)
			{
				// Errors, so offer to view checker results
				CheckInputResultsForm form = new CheckInputResultsForm(this.ResultsFileFullPath, nErrors, nWarnings);
				// The form is shown modally, so the panel's status is refreshed only after it
				// closes.
				form.ShowDialog();
			}
		}
		
		/// <summary>
		/// Reports the results error.
		/// </summary>
		private void ReportResultsError()
		{
			VistaDialog.ShowFromXML(() => PropertyResources.CheckInput_UnexpectedError);
			// This is set after the dialog so that the next UpdateVisibleComponents call shows the
			// unknown page.
			_Status = ResultsReporter.CheckInputStatus.Unknown;
		}

		private void butErrorDetails_Click(object sender, EventArgs e)
		{
			ReportResultsError();
		}

		#endregion

		#region Properties
		#region Component properties

		/// <summary>
		/// Gets or sets the text on the button.
		/// </summary>
		/// <value>The text.</value>
		public String ButtonText { 
			get { return this.butCheckInput.Text; }
			set { this.butCheckInput.Text = value; }
		}

		/// <summary>
		/// Gets or sets the parameter groups to check.
		/// </summary>
		/// <value>The parameter groups to check, a ':'-delimited string.</value>
		public String ParameterGroups
		{
			get { return this._ParameterGroups; }
			set { this._ParameterGroups = value; }
		}

		/// <summary>
		/// Gets or sets the super tip title of the button.
		/// </summary>
		/// <value>The super tip title.</value>
		public String SuperTipTitle
		{
			get
			{
				SuperToolTipSetupArgs args = new SuperToolTipSetupArgs(this.butCheckInput.SuperTip);
				return args.Title.Text;
			}
			set { 
				// The args are built from the current tip so that setting the title keeps the
				// existing body.
				SuperToolTipSetupArgs args = new SuperToolTipSetupArgs(this.butCheckInput.SuperTip);
				args.Title.Text = value;
				this.butCheckInput.SuperTip.Setup(args);
			}
		}

		/// <summary>
		/// Gets or sets the super tip body of the button.
		/// </summary>
		/// <value>The super tip body.</value>
		public String SuperTipBody
		{
			get
			{
				SuperToolTipSetupArgs args = new SuperToolTipSetupArgs(this.butCheckInput.SuperTip);
				return args.Contents.Text;
			}
			set
			{
				// The args are built from the current tip so that setting the body keeps the
				// existing title.
				SuperToolTipSetupArgs args = new SuperToolTipSetupArgs(this.butCheckInput.SuperTip);
				args.Contents.Text = value;
				this.butCheckInput.SuperTip.Setup(args);
			}
		}
	
		#endregion
		#endregion
	}
}
