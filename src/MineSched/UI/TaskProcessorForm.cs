/*
 * Runs a queue of tasks on a background thread behind a modal progress dialog, and is also the
 * host object those tasks use for progress, labels, cancellation, script running and UI
 * marshalling. Callers queue work with Add and then call ProcessAll, which shows the dialog. The
 * Shown handler starts the worker thread, which drains the queue and turns exceptions into
 * dialogs, then either closes the form or leaves it open with a Close button. Messages logged by
 * the watched scenario are queued from any thread and moved into the read-only text box by a 300
 * ms timer on the UI thread. Repeated cancel requests step from a cancel file, to the token, to a
 * confirmed forced abort.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MineSched.Exceptions;
using MineSched.Logic;
using MineSched.Logic.GeoData;
using MineSched.Logic.Properties;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.Messaging;
using MineSched.UI.App;
using MineSched.UI.Core.Properties;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.RuntimeResources;
using MineSched.Util.Scripting;
using MineSched.WinForms.Animation;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace MineSched.UI
{
public partial class TaskProcessorForm 
	: XtraForm
	, ITaskQueue
	, IProgressFeedback
	, ICancellationToken
	, ITaskHost
	, IScriptedTaskHost
	, ICancellationTokenSource
	{
		#region Private Fields

		/// <summary>
		/// Parent for ShowDialog, and the control whose InvokeRequired and Invoke the RunOnUI
		/// overloads use to reach the UI thread.
		/// </summary>
		private readonly Form owner;

		/// <summary>
		/// Built with ResetTextChanged and LookForTextChanged; the timer tick does its text append
		/// inside this updater's block, and LookForTextChanged only acts when textChanged was set
		/// by such an append.
		/// </summary>
		private readonly BeginEndUpdater textUpdater;

		/// <summary>
		/// Filled by the scenario's MessageLogged handler, which may run on any thread, and drained
		/// only by the timer tick; replaced with an empty queue each time the form is shown,
		/// dropping anything still pending.
		/// </summary>
		private ConcurrentQueue<MessageLoggedEventArgs> queuedMessages = new ConcurrentQueue<MessageLoggedEventArgs>();

		/// <summary>
		/// Messages already moved to the text box, in arrival order; GetMessageAtLine and
		/// RefreshMessages index into it. Cleared by ProcessAll and by the Shown handler.
		/// </summary>
		private List<MessageLoggedEventArgs> _Messages = new List<MessageLoggedEventArgs>();

		/// <summary>
		/// Button size and text saved when the first image is put on butCancel, so removing the
		/// image can restore them and undo the form resize.
		/// </summary>
		private Size cancelButtonSize;

		private string cancelButtonText;

		private bool textChanged;

		/// <summary>
		/// Last value passed to Progress; used to skip redundant UI updates.
		/// </summary>
		private int progressValue;

		/// <summary>
		/// Its ConnectScenario and DisconnectScenario events attach and detach the MessageLogged
		/// handler on CurrentScenario.
		/// </summary>
		private ScenarioReferenceWatcher watcher = new ScenarioReferenceWatcher();

		private Thread _TaskProcessingThread;

		/// <summary>
		/// Shared by the Add methods, which enqueue, and the worker loop, which runs and clears
		/// entries.
		/// </summary>
		private TaskQueue _Queue;

		/// <summary>
		/// Runs scripts in process from the application startup folder; also supplies the cancel
		/// file name used when cancelling and the log file name read on each timer tick.
		/// </summary>
		private MineSchedScriptRunner _Runner;

		/// <summary>
		/// Replaced by every ProcessAll and again when the worker starts, so Cancelling only
		/// reflects requests made during the current run.
		/// </summary>
		private CancellationTokenSource cancelTokenSource;

		/// <summary>
		/// Set once the user confirms aborting a running script, so a further cancel request just
		/// closes the dialog instead of asking again; cleared by ProcessAll.
		/// </summary>
		private bool _ForceCancel;

		private string _Task;

		private string _SubTask;

		/// <summary>
		/// False while the worker runs, so FormClosing turns a close request into a cancel request;
		/// set true when the worker finishes or a forced abort is confirmed.
		/// </summary>
		private bool _AllowClose;

		/// <summary>
		/// Form height at the first Shown, before the message panel grows it; ProcessAll restores
		/// it for later runs.
		/// </summary>
		private int _StartHeight;

		/// <summary>
		/// Captured from the constructing thread and handed out as
		/// ITaskHost.UISyncronizationContext; null if that thread has no context.
		/// </summary>
		private readonly SynchronizationContext syncronizationContext;

		#endregion

		#region Initialisation

		public TaskProcessorForm(Form owner)
		{
			syncronizationContext = SynchronizationContext.Current;
			this.owner = owner;

			watcher.ConnectScenario += watcher_ConnectScenario;
			watcher.DisconnectScenario += watcher_DisconnectScenario;

			_Queue = new TaskQueue();
			_Runner = new MineSchedScriptRunner(Application.StartupPath, ScriptExecutionMode.InProcess);

			InitializeComponent();
			textUpdater = new BeginEndUpdater(ResetTextChanged, LookForTextChanged);

			// Collapses the message area so only 3 pixels of it remain; the panel stays hidden
			// until the first message arrives and the animation grows the form again.
			Height -= (messagePanel.Height - 3);

			FormBorderStyle = FormBorderStyle.FixedSingle;

			Icon = UI.Core.Properties.Resources.minesched_icon;

			progressBarPercent.Height = progressBarBouncing.Height;
			// Polls for logged messages every 300 ms for the lifetime of the form, not just while
			// tasks run.
			timer1.Start();
		}

		/// <summary>
		/// Set when the user force-aborts a running script; nothing here clears it, so each later
		/// pass of the worker loop with tasks queued shows the restart message.
		/// </summary>
		public bool IsTaskProcessingBlocked
		{
			get;
			private set;
		}

		private void ResetTextChanged()
		{
			textChanged = false;
		}

		/// <summary>
		/// Only reacts when an append set textChanged, then clears the flag so a later call without
		/// new messages does nothing.
		/// </summary>
		private void LookForTextChanged()
		{
			if (textChanged)
			{
				EnsureTextBoxVisible();

				textChanged = false;
			}
		}

		public IScenarioReference ScenarioReference
		{
			get { return watcher.ScenarioReference; }
			set { watcher.ScenarioReference = value; }
		}

		private void watcher_ConnectScenario(object sender, EventArgs e)
		{
			// Hooked on the scenario the watcher reports as current; the matching unhook is in
			// watcher_DisconnectScenario.
			CurrentScenario.MessageLogged += CurrentScenario_MessageLogged;
		}

		private void watcher_DisconnectScenario(object sender, EventArgs e)
		{
			CurrentScenario.MessageLogged -= CurrentScenario_MessageLogged;
		}

		#endregion

		private void CurrentScenario_MessageLogged(object sender, MessageLoggedEventArgs e)
		{
			// May be raised on the worker thread, so the handler only enqueues; the UI thread
			// picks the message up on the next timer tick.
			queuedMessages.Enqueue(e);
		}

		/// <summary>
		/// Returns the index-th message moved into the text box, or null for any index outside
		/// 0..Count-1, such as -1 or Count.
		/// </summary>
		public MessageLoggedEventArgs GetMessageAtLine(int index)
		{
			if (index >= 0 && index < _Messages.Count)
			{
				return _Messages[index];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Reveals and scrolls the message area once at least one message exists; with no messages
		/// it does nothing.
		/// </summary>
		private void EnsureTextBoxVisible()
		{
			if (_Messages.Count > 0)
			{
				if (!messagePanel.Visible)
				{
					// With runtime resource editing on, the form does not auto-close when
					// processing finishes, so the messages stay readable.
					if (RuntimeResourceManager.AllowEditing)
					{
						KeepOpenForUser = true;
					}

					messagePanel.Visible = true;
					int startHeight = Height;
					int startTop = Top;
					// Per frame the form rises by half as much as it grows, so it expands equally
					// above and below: at time 0.5 it has moved up 62 and grown 125, at time 1 up
					// 125 and grown 250. Each frame also keeps the text scrolled to the end.
					animation.Add(new DelegateAnimator(
						1000, 0, 
						delegate(float time, object param)
						{
							Top = startTop - (int)(time * 125); 
							Height = startHeight + (int)(time * 250);
							ScrollToBottom();
						}));
				}

				// Make the text panel automatically scroll down
				ScrollToBottom();
			}
		}

		/// <summary>
		/// Puts an empty selection at the end of the text and scrolls it into view.
		/// </summary>
		private void ScrollToBottom()
		{
			richTextBox1.Select(richTextBox1.Text.Length, 0);
			richTextBox1.ScrollToCaret();
		}

		public Scenario CurrentScenario
		{
			get { return watcher.CurrentScenario; }
		}

		/// <summary>
		/// Wraps the task so the current-task label shows its name before it runs, with this form
		/// passed as the host; nothing runs until the worker loop reaches it.
		/// </summary>
		public void Add(string name, Action<ITaskHost> task)
		{
			_Queue.Add(() =>
			{
				this.SubTask = name;
				task(this);
			});
		}

		/// <summary>
		/// Same wrapping as the ITaskHost overload, for tasks that need the script runner.
		/// </summary>
		public void Add(string name, Action<IScriptedTaskHost> task)
		{
			_Queue.Add(() =>
			{
				this.SubTask = name;
				task(this);
			});
		}

		/// <summary>
		/// Resets the state from any previous run, then blocks in ShowDialog until the dialog
		/// closes; the Shown handler starts the worker that actually runs the queue. Returns true
		/// unless cancellation was requested during the run.
		/// </summary>
		public bool ProcessAll(string taskName)
		{
			_Messages.Clear();
			richTextBox1.Lines = new string[]{};
			ResetCancellationStatus();
			_ForceCancel = false;
			Task = taskName;
			messagePanel.Visible = false;
			// _StartHeight stays zero until the first Shown, so the first run keeps the
			// constructor's collapsed height.
			if (_StartHeight > 0)
			{
				this.Height = _StartHeight;
			}

			KeepOpenForUser = false;
			messagePanel.Visible = false;

			// Prepare for showing the UI.
			//    Doing this here ensures that the called to this method 
//            knows that the TaskProcessor is "built" after calling.
			SetProgressIndeterminate();

			// When showing this for the first time, it needs to 
//            appear as a modal dialog, and ShowDialog is the 
//            only way to do that.
			if (!Visible)
			{
				// If the form is already visible nothing is shown again and the call goes straight
				// on; the newly added tasks wait in the queue the running loop is still draining.
				ShowDialog(owner);
			}

			// Reset everything, otherwise the process might
//            appear as though if it failed when clicking the 
//            cancel button.

			CancelImage = null;
			// Cleared after the dialog closes so the next run starts with empty labels.
			Task = null;
			SubTask = null;

			// Return whether processing has occurred.
			return !Cancelling;
		}

		public string Task
		{
			get { return _Task; }
			set
			{
				_Task = value;
				// The setter may be called from the worker thread; RunOnUI marshals the label
				// change through the owner.
				RunOnUI(() => labelOverallTask.Text  = value);

			}
		}

		public string SubTask
		{
			get { return _SubTask; }
			set
			{
				_SubTask = value;
				RunOnUI(() => labelCurrentTask.Text = value);
				
			}
		}

		/// <summary>
		/// A value that is not an Image is treated as null and restores the plain text button.
		/// </summary>
		public object CancelImage
		{
			get { return butCancel.Image; }
			set
			{
				Action action = () => SetCancelImage(value as Image);

				if (InvokeRequired)
				{
					this.Invoke(action);
				}
				else
				{
					action();
				}
			}
		}

		/// <summary>
		/// Fits the button to the image and grows or shrinks the form by the same height, keeping
		/// it centred vertically. Example: a 23-pixel button given a 32-pixel image becomes 42
		/// high, so the form grows by 19 and moves up 9; removing the image moves it down 9 and
		/// shrinks it by 19.
		/// </summary>
		private void SetCancelImage(Image image)
		{
			if (!ReferenceEquals(butCancel.Image, image))
			{
				// Only the image-less size and text are saved, so they survive later image
				// changes.
				if (butCancel.Image == null)
				{
					cancelButtonSize = butCancel.Size;
					cancelButtonText = butCancel.Text;
				}

				butCancel.Image = image;

				if (butCancel.Image != null)
				{
					butCancel.ImageLocation = ImageLocation.MiddleCenter;
					butCancel.Height = butCancel.Image.Height + 10;
					butCancel.Width = butCancel.Image.Width + 10;
					butCancel.Text = string.Empty;
					int changeInHeight = butCancel.Height - cancelButtonSize.Height;
					Top -= (changeInHeight / 2);
					Height += changeInHeight;
				}
				else
				{
					int changeInHeight = butCancel.Height - cancelButtonSize.Height;
					Top += (changeInHeight / 2);
					Height -= changeInHeight;
					butCancel.Size = cancelButtonSize;
					butCancel.Text = cancelButtonText;
				}
			}
		}

		/// <summary>
		/// Switches to the percentage bar, stopping and hiding the marquee, and starts it at 0
		/// within min..max.
		/// </summary>
		public void SetProgressRange(int min, int max)
		{
			RunOnUI
			(
				() =>
				{
                    panelProgress.Visible = true;
					progressBarBouncing.Properties.Stopped = true;
					progressBarBouncing.Visible = false;
					progressBarPercent.EditValue = 0;
					progressBarPercent.Properties.Minimum = min;
					progressBarPercent.Properties.Maximum = max;
					progressBarPercent.Visible = true;
				}
			);
		}

		/// <summary>
		/// Switches back to the marquee; the percentage bar is zeroed and hidden.
		/// </summary>
		public void SetProgressIndeterminate()
		{
			RunOnUI
			(
				() =>
				{
                    panelProgress.Visible = true;
					progressBarPercent.EditValue = 0;
					progressBarPercent.Visible = false;
					progressBarBouncing.Properties.Stopped = false;
					progressBarBouncing.Visible = true;
				}
			);
		}

		/// <summary>
		/// A value equal to the last one is ignored. Values above Maximum are clamped, so 150 on a
		/// 0..100 range shows 100; values below Minimum are passed through.
		/// </summary>
		public int Progress
		{
			get { return progressValue; }
			set
			{
				if (value != progressValue)
				{
					progressValue = value;
					RunOnUI(() => progressBarPercent.EditValue = Math.Min(value, progressBarPercent.Properties.Maximum));
				}
			}
		}

		/// <summary>
		/// Runs each time the dialog appears: resets messages and buttons, then starts the worker
		/// thread that processes the queue.
		/// </summary>
		private void TaskProcessorForm_Shown(object sender, EventArgs e)
		{
			if (_StartHeight == 0)
			{
				// Ideally we would use the form's AutoSize property to
//                automatically set the height of the window. However, 
//                that doesn't appear to work all the way at the bottom
//                (or maybe it does, but it's simply too small given the
//                added height of the messages text box.
				_StartHeight = Height;
			}

			_AllowClose = false;
			richTextBox1.Lines = new string[]{};
			_Messages.Clear();
			queuedMessages = new ConcurrentQueue<MessageLoggedEventArgs>();
			SubTask = Localizer.Format(() => Logic.Properties.Resources.ScriptProgress_SetupFeedback);
			labelCurrentTask.Visible = true;
			butAbort.Visible = false;
			butClose.Visible = false;
			butCancel.Visible = true;
			butCancel.Enabled = true;
			// Background so it does not keep the process alive; errors escaping ProcessTasks are
			// handed to the application handler by SafeProcessTasks.
			_TaskProcessingThread = new Thread(SafeProcessTasks)
				                        {
					                        Name = "TaskProcessorForm",
					                        IsBackground = true
				                        };
			// Copies the UI culture so localized labels set from tasks match those set on the UI
			// thread.
			_TaskProcessingThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			_TaskProcessingThread.Start();
		}

		private void ShowRestartMineSchedMessage()
		{
			RunOnUI(DoShowRestartMineSchedMessage);
		}

		/// <summary>
		/// Shows the restart dialog, then issues a cancel request exactly as the Cancel button
		/// would.
		/// </summary>
		private void DoShowRestartMineSchedMessage()
		{
			VistaDialog
				.ShowFromXML(() => DialogResources.TaskProcessing_RestartMineSched);

			CancelProcessing();
		}

		/// <summary>
		/// Entry point of the worker thread. Exceptions the loop rethrows go to the application's
		/// handler on the UI thread together with the current scenario.
		/// </summary>
		private void SafeProcessTasks()
		{
			try
			{
				ProcessTasks();
			}
			catch (Exception error)
			{
				RunOnUI
					(
						() => MineSchedApplication.HandleException(error, CurrentScenario)
					);
			}
		}

		private void ProcessTasks()
		{
			// MineSched seems to have problems when the decimal separator is something
//            other than a full-stop.
			Thread.CurrentThread.CurrentCulture = EnvironmentHelper.ResetCultureNumberFormat(Thread.CurrentThread.CurrentCulture);

			ResetCancellationStatus();
			try
			{
				ProcessTasksLoop();
			}
			finally
			{
				// Set before FinishedProcessing so its Close call is not turned into a cancel by
				// FormClosing; the UI step is skipped once the form is gone or hidden.
				_AllowClose = true;
				if (Created && Visible)
				{
					RunOnUI(FinishedProcessing);
				}
			}
		}

		/// <summary>
		/// Runs queued tasks one at a time until the queue is empty or cancellation is seen before
		/// the next task. A failing task shows its error, cancels the run and empties the queue.
		/// </summary>
		private void ProcessTasksLoop()
		{
			while (_Queue.Any())
			{
				if (IsTaskProcessingBlocked)
				{
					ShowRestartMineSchedMessage();
				}

				if (Cancelling)
				{
					_Queue.Clear();
					return;
				}

				try
				{
					_Queue.RunNext();
				}
				catch (ThreadAbortException)
				{
					// Used when the user abandons an executing task.
					_Queue.Clear();
					continue;
				}
				catch (Exception error)
				{
					// The error is reported first. If it was not handled, it is rethrown after the
					// run is cancelled and reaches SafeProcessTasks.
					bool handled = ShowException(error);

					if (!Cancelling)
					{
						// Setting Cancelling to true causes the loop 
//                        to end
						RunOnUI(CancelProcessing);

						// ..And ensure that no more tasks are queued.
//                        This prevents the remainder of the processing
//                        being performed
						_Queue.Clear();
					}

					if (!handled)
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Follows InnerException to the innermost exception. For A wrapping B wrapping C it
		/// returns C, an exception with no inner one is returned as is, and null returns null.
		/// </summary>
		private Exception GetRootException(Exception lastException)
		{
			// Look through wrapping exceptions to the innermost one.
			for (Exception exception = lastException != null ? lastException.InnerException : null;
				exception != null;
				exception = lastException.InnerException)
			{
				lastException = exception;
			}

			return lastException;
		}

		/// <summary>
		/// Picks one path by precedence: script errors, then a UserHandleableException found either
		/// as the thrown exception or as its innermost cause, then a modified block model, then the
		/// IO and parameter checks. Returns whether the error counts as handled; false makes the
		/// caller rethrow.
		/// </summary>
		private bool ShowException(Exception thrownException)
		{
			bool handled = false;

			UserHandleableException userException = (thrownException as UserHandleableException)
			                                        ?? (GetRootException(thrownException) as UserHandleableException);

			if (thrownException is MineSchedScriptRunner.SharedScriptException)
			{
				handled = ShowScriptException(thrownException, handled);
			}
			else if (userException != null)
			{
				handled = ShowUserHandleableException(userException);
			}
			else if (thrownException is BlockModelModifiedException)
			{
				ShowBlockModelModifiedError();
				handled = true;
			}
			else
			{
				handled = ShowGenericException(thrownException, handled);
			}

			return handled;
		}

		/// <summary>
		/// Uses one dialog resource when ErrorInfo has data and the plain task error otherwise; any
		/// other exception type returns false.
		/// </summary>
		private bool ShowUserHandleableException(Exception thrownException)
		{
			bool handled = false;

			if (thrownException is UserHandleableException)
			{
				UserHandleableException mineSchedException = (UserHandleableException)thrownException;
				string errorMessage = mineSchedException.Message;

				var errorInfo = mineSchedException.ErrorInfo;
				if (errorInfo.HasData)
				{
					ShowMineSchedError(errorInfo, errorMessage);
				}
				else
				{
					ShowTaskProcessingError(errorMessage);
				}

				handled = true;
			}

			return handled;
		}

		/// <summary>
		/// Only messages starting with "MineSched Error:" are shown, with the prefix removed and
		/// trimmed, so "MineSched Error: bad input" shows "bad input". A message exactly equal to
		/// the stop text written by CancelProcessing is handled silently. Anything else keeps the
		/// incoming handled value, false from ShowException, and is rethrown.
		/// </summary>
		private bool ShowScriptException(Exception thrownException, bool handled)
		{
			MineSchedScriptRunner.SharedScriptException scriptError = (MineSchedScriptRunner.SharedScriptException)thrownException;
			string errorMessage = scriptError.TclMessage;

			string errorPrefix = "MineSched Error:";
			string stopError = "Stop processing";

			bool isError = false;

			if (errorMessage.StartsWith(errorPrefix))
			{
				isError = true;
				errorMessage = errorMessage.Substring(errorPrefix.Length).Trim();
			}

			if (scriptError.TclMessage == stopError)
			{
				handled = true;
				isError = false;
			}

			if (isError)
			{
				handled = true;
				ShowTaskProcessingError(errorMessage);
			}

			return handled;
		}

		/// <summary>
		/// Walks the exception and its inner exceptions and stops at the first IOException, showing
		/// its message, or PrepareParametersException, listing its Files one per line.
		/// </summary>
		private bool ShowGenericException(Exception thrownException, bool handled)
		{
			for (Exception ex = thrownException;
			     ex != null && !handled;
				 ex = ex.InnerException)
			{
				if (ex is IOException)
				{
					handled = true;
					ShowTaskProcessingError(ex.Message);
				}
				else if (ex is PrepareParametersException)
				{
					handled = true;

					var parametersException = (PrepareParametersException)ex;

					ShowCouldntWriteFilesError(parametersException.Files);
				}
			}

			return handled;
		}

		private void ShowCouldntWriteFilesError(string[] files)
		{
			this.RunOnUI(
				() => VistaDialog.ShowFromXML(() => DialogResources.Generic_CouldntWriteFiles, string.Join(Environment.NewLine, files)));
		}

		private void ShowBlockModelModifiedError()
		{
			this.RunOnUI(
				() => VistaDialog.ShowFromXML(() => DialogResources.TaskProcessing_BlockModelModified));
		}

		private void ShowMineSchedError(ScheduleContext errorInfo, string errorMessage)
		{
			this.RunOnUI(
				() => VistaDialog.ShowFromXML(() => DialogResources.TaskProcessing_MineSchedException, Task, errorMessage));
		}

		private void ShowTaskProcessingError(string errorMessage)
		{
			this.RunOnUI(
				() => VistaDialog.ShowFromXML(() => DialogResources.TaskProcessing_Error, Task, errorMessage));
		}

		/// <summary>
		/// Cleared by each ProcessAll and set when messages appear while runtime editing is
		/// allowed; FinishedProcessing uses it to choose between closing and showing the Close
		/// button.
		/// </summary>
		public bool KeepOpenForUser
		{
			get;
			set;
		}

		/// <summary>
		/// Runs on the UI thread after the worker ends. Keeping the form open swaps in the
		/// completion text and the Close button, whose DialogResult OK closes the dialog; otherwise
		/// the form closes at once.
		/// </summary>
		private void FinishedProcessing()
		{
			if (KeepOpenForUser)
			{
				labelOverallTask.Text = Localizer.Format(() => Logic.Properties.Resources.ScriptProgress_ProcessingComplete);
				labelCurrentTask.Text = string.Empty;
				labelCurrentTask.Visible = false;
				butClose.Visible = true;
				butCancel.Visible = false;
				butAbort.Visible = false;
				panelProgress.Visible = false;
			}
			else
			{
				Close();
			}
		}

		/// <summary>
		/// Each request moves one step further. While the runner is not already trying to cancel
		/// and has a cancel file, a request only writes the stop text to that file. Otherwise the
		/// first request cancels the token, swaps Cancel for Abort and relabels. Once cancelling, a
		/// request while a script runs asks whether to abort and, on yes, blocks further processing
		/// and closes the dialog; any other request just closes it.
		/// </summary>
		private void CancelProcessing()
		{
			// Called from the worker thread as well as from UI handlers, so it re-enters itself on
			// the UI thread when a handle exists.
			if (IsHandleCreated && InvokeRequired)
			{
				Invoke(new MethodInvoker(CancelProcessing));
			}
			else
			{
				if (!_Runner.TryingToCancel && !string.IsNullOrEmpty(_Runner.CancelFilename))
				{
					// Prefer the write-to-file method for cancelling.
					_Runner.WriteCancelText("Stop processing");
				}
				else if (!Cancelling)
				{
					// From here on Cancelling is true, which the worker loop checks before each
					// task.
					cancelTokenSource.Cancel();

					butCancel.Visible = false;
					butAbort.Visible = true;

					Task = Localizer.Format(() => Logic.Properties.Resources.ScriptProgressTitle_CancelScriptProcessing);
					SubTask = Localizer.Format(() => Logic.Properties.Resources.ScriptProgress_CancelScript);

					if (!string.IsNullOrEmpty(_Runner.CancelFilename))
					{
						_Runner.WriteCancelText("Stop processing");
					}
				}
				else if (Cancelling && !_ForceCancel && _Runner.RunningScript)
				{
					// Some scripts won't support cancelling, so give the
					// user a means to abort the running task.
					DialogResult result = VistaDialog
						.ShowFromXML(() => DialogResources.TaskProcessing_ConfirmAbortTask);

					if (result == DialogResult.Yes)
					{
						_ForceCancel = true;
						_AllowClose = true;

						IsTaskProcessingBlocked = true;

						// Setting DialogResult closes the modal dialog; _AllowClose, set above,
						// lets FormClosing accept the close.
						DialogResult = DialogResult.Cancel;
					}
				}
				else if (Cancelling)
				{
					// Already being cancelled.
					DialogResult = DialogResult.Cancel;
				}
			}
		}

		/// <summary>
		/// Replaces the source instead of resetting it, because a cancelled CancellationTokenSource
		/// cannot be un-cancelled.
		/// </summary>
		private void ResetCancellationStatus()
		{
			this.cancelTokenSource = new CancellationTokenSource();
		}

		/// <summary>
		/// Runs the action synchronously on the owner's UI thread. From another thread, an
		/// exception is caught there and rethrown here inside a new Exception with the original as
		/// InnerException; on the UI thread the action runs directly and exceptions propagate
		/// unchanged.
		/// </summary>
		public void RunOnUI(Action action)
		{
			if (owner.InvokeRequired)
			{
				// An exception thrown by the action is caught on the UI thread
//                and re-thrown on the calling thread.
				Exception thrownException = null;
				owner.Invoke
				(
					new MethodInvoker
					(
						() =>
						{
							try
							{
								action();
							}
							catch (Exception ex)
							{
								thrownException = ex;
							}
						}
					)
				);

				if (thrownException != null)
				{
					// Wrap the exception so that the stack trace
//                    makes it clear where the issue is.
					throw new Exception("Exception throw in RunOnUI()", thrownException);
				}
			}
			else
			{
				action();
			}
		}

		/// <summary>
		/// Returns the action's value through a captured local; exceptions behave as in the Action
		/// overload.
		/// </summary>
		public T RunOnUI<T>(Func<T> action)
		{
			T result = default(T);
			RunOnUI(() => { result = action(); });
			return result;
		}

		public ICancellationToken CancellationToken
		{
			get { return this; }
		}

		/// <summary>
		/// Reads the current token source, so after ResetCancellationStatus it is false again.
		/// </summary>
		public bool Cancelling
		{
			get { return cancelTokenSource.IsCancellationRequested; }
		}

		public void Cancel()
		{
			CancelProcessing();
		}

		IProgressFeedback ITaskHost.Progress
		{
			get { return this; }
		}

		SynchronizationContext ITaskHost.UISyncronizationContext
		{
			get { return this.syncronizationContext; }
		}

		IProgressFeedback IScriptedTaskHost.Progress
		{
			get { return this; }
		}

		public IScriptRunner Scripts
		{
			get { return _Runner; }
		}

		void IScriptedTaskHost.RunOnUI(Action action)
		{
			// Routed through the generic overload, so the action gets the same marshalling and
			// exception wrapping as the public RunOnUI.
			this.RunOnUI(
				() =>
				{
					action();
					return true;
				});
		}

		/// <summary>
		/// Also wired to butAbort, so both buttons go through the same cancel steps.
		/// </summary>
		private void butCancel_Click(object sender, EventArgs e)
		{
			CancelProcessing();
		}

		/// <summary>
		/// Runs on the UI thread from the timer. Drains every queued message in one pass, keeping
		/// _Messages in step with the text box, and appends them all with a single AppendText.
		/// </summary>
		private void LookForMineSchedMessagse()
		{
			using (textUpdater.UpdateBlock())
			{
				// Retrieve messages from logfile
				SchedulingHelper.LogMineSchedMessagesFromMineSchedScripts(CurrentScenario,
				                                                          _Runner.LogFilename);

				if (queuedMessages.Count > 0)
				{
					StringBuilder sb = new StringBuilder();

					MessageLoggedEventArgs message;
					while (queuedMessages.TryDequeue(out message))
					{
						_Messages.Add(message);

						sb.Append(message.ToIndentedString());
						sb.Append(Environment.NewLine);
					}
					// Picked up by LookForTextChanged, which reveals the message panel and scrolls
					// down.
					textChanged = true;

					richTextBox1.AppendText(sb.ToString());
				}
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			LookForMineSchedMessagse();
		}

		/// <summary>
		/// While the worker runs, every close attempt, including the title bar button, becomes a
		/// cancel request and the close is refused; once _AllowClose is set the form closes
		/// normally.
		/// </summary>
		private void TaskProcessorForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!_AllowClose)
			{
				CancelProcessing();
				e.Cancel = true;
			}
			else
			{
				e.Cancel = false;
			}
		}

		/// <summary>
		/// Rebuilds the text box from _Messages, one line per message with leading and trailing CR
		/// and LF removed, replacing any text it held.
		/// </summary>
		internal void RefreshMessages()
		{
			string[] lines = new string[_Messages.Count];

			for (int i = 0; i < _Messages.Count; i++)
			{
				// There seems to be a new line at the 
				// beginning of each message item
				lines[i] = _Messages[i].ToIndentedString().Trim('\r', '\n');
			}

			richTextBox1.Lines = lines;
		}
	}
}
