/*
 * Runs TCL scripts through a shared TCL interpreter and turns the outcome into a result string or
 * an exception. SharedScriptRunner performs a single interpretation with a fresh utilities wrapper
 * and keeps the wrapper's messages. MineSchedScriptRunner prepares each run: it creates temporary
 * log and cancel files, finds the scheduling engine directory, and registers a package script
 * provider when a scripts file exists there. It then wraps the caller's script in a TCL header and
 * footer and hands it to a SharedScriptRunner. The footer returns either the script's result or an
 * encoded error, which ProcessScriptResult turns into a SharedScriptException, and the per-run
 * state is reset in a finally block.
 */
using System;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using MineSched.Util.MineSchedTasks;
using Minesched.Tcl;
using System.IO;
using System.Resources;
using MineSched.Logic.Properties;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Scripting;

namespace MineSched.Logic {
	public class NewScheduleRunEventArgs : EventArgs {
		/// <summary>
		/// Observervable sequence of scheduling events.
		/// </summary>
		public IObservable<SchedulingRunningEventArgs> Sequence { get; set; }
	}

	public class SharedScriptRunner : IScriptRunner {
		public readonly ScriptExecutionMode ExecutionMode;

		public string LastMessages { get; set; }
		public bool IsRunningScript { get; private set; } 

		public SharedScriptRunner(ScriptExecutionMode execMode) {
			ExecutionMode = execMode;
		}
		
		public void Dispose() {
		}
		
		/// <summary>
		/// A new wrapper and interpreter are built for every call, so nothing carries over between
		/// scripts except LastMessages; UnitTesting mode is passed to InterpretScript as a flag.
		/// </summary>
		public string RunScript(string tcl) {
			IsRunningScript = true;

			string result;
			var utilWrapper = new MineschedSharedUtilitiesWrapper();
			var sharedMsInterpreter = new Minesched.Tcl.SharedTclInterpreter(utilWrapper);

			sharedMsInterpreter.InterpretScript(tcl, out result, ExecutionMode == ScriptExecutionMode.UnitTesting);
			LastMessages = utilWrapper.Messages;
			IsRunningScript = false;

			return result;
		}
	}

  /// <summary>
  /// Manages running scripts in thr MINESCHED TCL interpreter.
  /// </summary>
  public class MineSchedScriptRunner : IScriptRunner {
    #region Private members
    private string _LogFilename;
    private string _CancelFilename;
    private bool _RunningScript;
    private string _StartupPath;
    #endregion

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="startupPath">Application startup path.</param>
    /// <param name="executionMode">Specifies the execution mode for executing scripts.</param>
    public MineSchedScriptRunner(string startupPath, ScriptExecutionMode executionMode = ScriptExecutionMode.Normal) {
      _StartupPath = startupPath;
	    ExecutionMode = executionMode;
    }

    public class SharedScriptException : TclException {

      public SharedScriptException(string message, string errorInfo) : base(message, errorInfo) {}
      public SharedScriptException(string errorInfo) : base(errorInfo) { }
    }

    /// <summary>
    /// Gets or sets the path to MineSchedTCL.
    /// </summary>
    public string MineSchedTCLPath { get; set; }

    /// <summary>
    /// Gets the file path where log messages are saved.
    /// </summary>
    public string LogFilename { get { return _LogFilename; } }

    /// <summary>
    /// Gets the file path used as a mechanism for user-cancelling the script
    /// </summary>
    public string CancelFilename { get { return _CancelFilename; } }

		/// <summary>
		/// Specifies the execution mode for executing scripts.
		/// </summary>
		public readonly ScriptExecutionMode ExecutionMode;

    /// <summary>
    /// For external interface to set script cancel string
    /// </summary>
    private bool writtenCancelFile = false;
    /// <summary>
    /// CancelFilename is only set while RunScript is running and is null otherwise; the text is
    /// written as UTF-8 without a byte order mark, and TryingToCancel then reports true.
    /// </summary>
    public void WriteCancelText(string text) {
      File.WriteAllText(CancelFilename, text, new System.Text.UTF8Encoding(false));
      writtenCancelFile = true;
    }

    public bool TryingToCancel {
      get { return writtenCancelFile; }
    }

    public bool RunningScript { get { return _RunningScript; } }

    /// <summary>
    /// Runs the given TCL script.
    /// </summary>
    /// <param name="tcl">Text of the script, minus the standard header and footer.</param>
    /// <returns>Result string.</returns>
    public string RunScript(string tcl) {
      // Both temporary files exist only for this call. Their names must be stored before WrapTcl
      // runs, because it embeds them in the script, and they are exposed through LogFilename and
      // CancelFilename during the run.
      using (var logfile = new TempFile())
      using (var cancelfile = new TempFile()) {
        _LogFilename = logfile.Filename;
        _CancelFilename = cancelfile.Filename;
        writtenCancelFile = false;

        MineSchedTCLPath = FindMineSchedTCLPath();
        try {
          _RunningScript = true;

          // check for any scenario evaluation register packages scripts file
          var pacakgeScriptFilepath = Path.Combine(MineSchedTCLPath, "scripts");
          if (File.Exists(pacakgeScriptFilepath)) {
            var pkgScriptProvider = MineschedScriptProvider.GetInstance();
            // The provider singleton is replaced only when none exists or it was created for a
            // different scripts file, so repeated runs against the same engine reuse it.
            if (pkgScriptProvider == null || pkgScriptProvider.GetFilename() != pacakgeScriptFilepath) { 
                pkgScriptProvider = new MineschedScriptProvider(pacakgeScriptFilepath);
                MineschedScriptProvider.SetInstance(pkgScriptProvider);
            }
          }

          return DoRunScript(WrapTcl(tcl));
        } finally {
          _LogFilename = string.Empty;
          _RunningScript = false;
          _CancelFilename = null;
          writtenCancelFile = false;
        }
      }
    }

    /// <summary>
    /// ProcessScriptResult runs before the result is returned, so an error result raises
    /// SharedScriptException instead of coming back as text; being virtual, this step can be
    /// overridden to run the wrapped script another way.
    /// </summary>
    protected virtual string DoRunScript(string tcl) {
		  var runner = new SharedScriptRunner(ExecutionMode);
      var result = runner.RunScript(tcl);
      LastMessages = runner.LastMessages;
      ProcessScriptResult(result);
      return result.TCLStringToUnicode();
    }

    /// <summary>
    /// Checks the given script result for exception messages, and throws an
    /// exception as necessary.  Returns silently if the <paramref name="result"/>
    /// is fine.
    /// </summary>
    /// <param name="result">Result text, as returned from <see cref="RunScript(string)"/>.</param>
    /// <exception cref="SharedScriptException">If the result text contains an exception message.</exception>
    private static void ProcessScriptResult(string result) {
      result = result.TCLStringToUnicode();
      const string exceptionText = @"SharedScriptException:";
      // The expected shape is
      // SharedScriptException:ExceptionMessage=<msg>,ExceptionerrorInfo=<info>, which is what the
      // WrapTcl footer returns from its catch branch.
      if (result.StartsWith(exceptionText)) {
        var msgPart = result.Substring(exceptionText.Length);

        const string messageLabel = @"ExceptionMessage=";
        var messageStart = msgPart.IndexOf(messageLabel) + messageLabel.Length ;
        const string errorInfoLabel = @"ExceptionerrorInfo=";
        var errorInfoStart = msgPart.IndexOf(errorInfoLabel) + errorInfoLabel.Length;
        // The -1 drops the comma before the errorInfo label. For
        // "ExceptionMessage=bad,ExceptionerrorInfo=x", messageStart is 17 and the label sits at
        // 21, so length is 3 and the message is "bad".
        var length = msgPart.IndexOf(errorInfoLabel) - messageStart - 1;
        var message = msgPart.Substring(messageStart, length);
        var errorInfo = msgPart.Substring(errorInfoStart);

        throw new SharedScriptException(message, errorInfo);
      }
    }

    /// <summary>
    /// Wraps the given TCL code in the relevant header and footer to
    /// make executing in SharedNetwork work properly.
    /// </summary>
    /// <param name="tcl"></param>
    /// <returns></returns>
    private string WrapTcl(string tcl) {
      const string template =
@"

          proc __EscapeUnicode { s } {

            set result [list]
            set len [string length $s]
            for { set i 0 } { $i < $len } { incr i } {
              set char [string index $s $i]
              scan $char %c val
              if { $val > 128 } {
                   lappend result ""\\u[format %04x $val]""
              } else {
                   lappend result $char
              }
            }

            return [join $result """"]
          }

          set ____obscure_error_code_variable """"
          set __global_minesched_result """"

          if { [catch {
            set __MINESCHED_LOG_FILENAME__ ""%%logfilename%%""
            set __MINESCHED_CANCEL_FILENAME__ ""%%cancelfilename%%""

            if { [SharedLogical exists ""MINESCHED_PACKAGES:""] } {
              SharedLogical delete ""MINESCHED_PACKAGES:""
            }
            SharedLogical add ""MINESCHED_PACKAGES:"" ""[info library]/""

            if { [SharedLogical exists ""MINESCHED:""] } {
              SharedLogical delete ""MINESCHED:""
            }
            SharedLogical add ""MINESCHED:"" ""%%minesched_dir%%/""

            if { [SharedLogical exists ""MINESCHED_APPLICATION:""] } {
              SharedLogical delete ""MINESCHED_APPLICATION:""
            }
            SharedLogical add ""MINESCHED_APPLICATION:"" ""%%minesched_application_dir%%/""

            %%script%%

          } ____obscure_error_code_variable] } {
            puts $____obscure_error_code_variable
            return [__EscapeUnicode ""SharedScriptException:ExceptionMessage=$____obscure_error_code_variable,ExceptionerrorInfo=$::errorInfo""]
          } else {
            return [__EscapeUnicode $__global_minesched_result]
          }

          ";
      // Fills each %%name%% placeholder in the template: the directories and the two temp file
      // names go through SetFileParameter, and the script text goes through SetParameter.
      var bldr = new ScriptBuilder(template);
      bldr.SetFileParameter("minesched_application_dir", Directory.GetCurrentDirectory());
      bldr.SetFileParameter("minesched_dir", MineSchedTCLPath);
      bldr.SetFileParameter("logfilename", LogFilename);
      bldr.SetFileParameter("cancelfilename", CancelFilename);
      bldr.SetParameter("script", tcl);
      return bldr.Script;
    }

		/// <summary>
		/// Candidate directories are tried in order, relative to the startup path, and the first
		/// one holding System\sys_main.tcl or a scripts file wins. With no match it throws
		/// InvalidOperationException carrying the Error_NoSchedulingEngine resource text.
		/// </summary>
		virtual public string FindMineSchedTCLPath() {
			var startupPath = _StartupPath;
			var result = string.Empty;

			foreach (var searchPath in TclSearchPaths) {
				var path = FileTools.GetAbsolutePath(startupPath, searchPath);
				if (File.Exists(FileTools.GetAbsolutePath(path, @"System\sys_main.tcl"))) {
					result = path;
					break;
				}
				if (File.Exists(FileTools.GetAbsolutePath(path, "scripts"))) {
					result = path;
					break;
				}
			}

			if (string.IsNullOrEmpty(result)) {
        ResourceManager rm = Resources.ResourceManager;
        throw new InvalidOperationException(rm.GetString("Error_NoSchedulingEngine"));
			}

			return result;
		}

		string[] TclSearchPaths {
			get {
				// With a debugger attached or in unit tests, source-tree locations are tried
				// before the installed Engine\tcl paths.
				if (SearchDebug)
					return new[] { @"..\..\..\..\..\MineSched\src\resource\scripts\minesched", @"..\..\..\..\MineSched\src\resource\scripts\minesched", @".\Engine\tcl", @"..\..\..\Engine\tcl" };
				return new[] { @".\Engine\tcl", @"..\..\..\Engine\tcl" };
			}
		}

    string[] TclPackageSearchPaths {
      get {
        return new[] { @"..\..\..\..\..\MineSched\TCL_Packages", @"..\..\..\..\MineSched\TCL_Packages", @".\Engine\TCL_Packages", @"..\..\..\Engine\TCL_Packages" };
      }
    }

		bool SearchDebug {
			get { return (System.Diagnostics.Debugger.IsAttached || ExecutionMode == ScriptExecutionMode.UnitTesting); }
		}

    public void Dispose() {
    }

	  /// <summary>
	  /// Copied from the SharedScriptRunner after each DoRunScript, so it holds the messages of the
	  /// most recent run.
	  /// </summary>
	  public string LastMessages { get; private set; }
  }
}
