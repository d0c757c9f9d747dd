/*
 * Runs the application's command-line tools in place of its window. Each action class reads the
 * whole argument array on its own and returns an object only when its switches are complete. The
 * dispatcher attaches the parent console and routes log messages to it before the first action
 * runs. It then runs each action in turn and unhooks the log handler afterwards. A true result
 * tells the caller that the command line was handled. One action collects quoted message texts
 * from tcl files into a translation master file, and another merges resource files into one output
 * file.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using MineSched.Util.RuntimeResources;

namespace MineSched.MainApp
{
    internal static class ConsoleCommands
    {
        /// <summary>
        /// Called with -1 to attach to the console of the parent process, so Console output from
        /// this windowed executable appears in the shell that launched it.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError=true)]
        static extern bool AttachConsole(int processID);

        internal static bool ProcessConsoleCommands(string[] args)
        {
            // Each factory returns null when its switches are absent or incomplete. The array
            // order sets the run order, so exporting runs before finding, and both read the same
            // translationmasterfile switch.
            var actions = new ICommandLineAction[]
            {
                ResourceExporting.CreateFromCommandLine(args),
                ResourceFinding.CreateFromCommandLine(args),
                ResourceMerging.CreateFromCommandLine(args),
            };

            return ProcessConsoleCommands(actions);
        }

        /// <summary>
        /// Null entries are skipped, so the result is true only if at least one action was created.
        /// An action that throws is abandoned silently, and the next one still runs.
        /// </summary>
        internal static bool ProcessConsoleCommands(params ICommandLineAction[] actions)
        {
            bool consoleProcessed = false;

            try
            {
                foreach (var action in actions)
                {
                    if (action == null)
                        continue;

                    // The console and the log hook are set up once, on the first real action, so a
                    // launch with no recognised switches never touches the console.
                    if (!consoleProcessed)
                    {
                        consoleProcessed = true;
                        Util.MSLog.MessageLogged += new Action<Util.MSLog.Msg, int>(MSLog_MessageLogged);
                        AttachConsole(-1);
                    }

                    // Exceptions are swallowed here, including the InvalidOperationException each
                    // Execute throws for missing input, so no message about them reaches the
                    // console.
                    try
                    {
                        action.Execute();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            finally
            {
                // Removing with a new delegate works because delegates to the same static method
                // compare equal, so the handler added above is the one taken off.
                if (consoleProcessed)
                    Util.MSLog.MessageLogged -= new Action<Util.MSLog.Msg, int>(MSLog_MessageLogged);
            }

            return consoleProcessed;
        }

        private static void MSLog_MessageLogged(Util.MSLog.Msg m, int indentLevel)
        {
            // Indents four spaces per level; for example, level 2 gives eight spaces before the
            // summary and body.
            Console.WriteLine("{0} {1} {2}", new string(' ', indentLevel * 4), m.Summary, m.Body);
        }
   }

   /// <summary>
   /// Collects message texts used in tcl scripts and adds each one not yet known, with its English
   /// text, to a translation master file, which is then saved over the file it was read from.
   /// </summary>
   internal class ResourceFinding : ICommandLineAction
   {
        string tclSourcePath = string.Empty;
        string translationMasterFile = string.Empty;
        Util.Dratato.TranslationMasterUni translations;

        /// <summary>
        /// Matched as substrings of the full path passed to SearchTclInFile, so any path that
        /// contains one of these texts is skipped.
        /// </summary>
        static System.Collections.Generic.List<string> ignoreFiles = new System.Collections.Generic.List<string>()
        {
            "Build_MineSched",
            "add_work_translations",
            "msi_procs_block_precedences.tcl"
        };

        /// <summary>
        /// A message that contains any of these texts is not added; while the list is empty, no
        /// message is excluded.
        /// </summary>
        static System.Collections.Generic.List<string> ignoreKeys = new System.Collections.Generic.List<string>()
        {
        };

        private ResourceFinding()
        {
        }

        /// <summary>
        /// Returns null unless both the tcl folder and the master file were given.
        /// </summary>
        public static ResourceFinding CreateFromCommandLine(string[] args)
        {
            var resourceFinder = new ResourceFinding();

            if (resourceFinder.ParseCommandline(args))
                return resourceFinder;

            return null;
        }

        /// <summary>
        /// The order is load, search, save, so a failure while reading or scanning leaves the
        /// master file as it was, and the dispatcher swallows the exception.
        /// </summary>
        public void Execute()
        {
             Console.OpenStandardOutput();
            
            if (string.IsNullOrEmpty(this.translationMasterFile))
                throw new InvalidOperationException("Need a translation master file path can't be empty");

            if (string.IsNullOrEmpty(this.tclSourcePath))
                throw new InvalidOperationException("Need a place to look for tcl files.");

            Util.MSLog.LoggingLevel = Util.MSLog.LevelAll;

            using (Util.MSLog.Block("Loading translationmaster...", this.translationMasterFile))
            {
                translations = Util.Dratato.TranslationMasterUni.Read(translationMasterFile);
            }

            using (Util.MSLog.Block("Looking in tcl files"))
            {
                SearchTclInFolder(tclSourcePath);
            }

            translations.Save(translationMasterFile);
        }

        /// <summary>
        /// Walks the tree depth-first: the .tcl files of a folder are scanned before its
        /// subfolders.
        /// </summary>
        void SearchTclInFolder(string tclPath)
        {
            foreach (var fileName in System.IO.Directory.GetFiles(tclPath, "*.tcl"))
                SearchTclInFile(System.IO.Path.Combine(tclPath, fileName));

            foreach (var folderName in System.IO.Directory.GetDirectories(tclPath))
                SearchTclInFolder(System.IO.Path.Combine(tclPath, folderName));
        }

        void SearchTclInFile(string filename)
        {
            if (ignoreFiles.Any(filename.Contains))
                return;

            foreach (var line in System.IO.File.ReadAllLines(filename))
            {
                var ln = line.Trim();
                string message = null;

                // The text is the first quoted string on the line. For ::Msg::Message "File not
                // found" $x, splitting on quotes gives three parts, and part 1 is File not found.
                if (ln.StartsWith("::Msg::Message") || ln.StartsWith("Msg::Message"))
                {
                    var splits = ln.Split('"');

                    if (splits.Length >= 2)
                        message = splits[1].Trim();
                }
                else if (ln.StartsWith("::Msg::Optional::Message") || ln.StartsWith("Msg::Optional::Message"))
                {
                    var splits = ln.Split('"');

                    if (splits.Length >= 4)
                        message = splits[3].Trim();
                }

                if (!string.IsNullOrEmpty(message) && !ignoreKeys.Any(message.Contains))
                {
                    // The key is the trimmed text behind a fixed prefix. An existing key keeps its
                    // entry untouched, so a second run over the same files adds nothing.
                    var key = "MSI::MESSAGE::" + message;

                    if (!translations.Contains(key))
                        translations.Add(key, "english", message);
                }
            }
        }

        /// <summary>
        /// Both paths are resolved against the current directory. Any error while parsing is
        /// ignored, and only the final check decides whether the action is created.
        /// </summary>
        bool ParseCommandline(string[] arguments)
        {
            try
            {
                for (int arg = 0; arg < arguments.Length; arg++)
                {
                    if (Util.StringTools.IsSwitch(arguments[arg], "findnewtcl"))
                    {
                        arg++;

                        if (arg < arguments.Length)
                            tclSourcePath = Util.IO.FileTools.GetAbsolutePath(System.IO.Directory.GetCurrentDirectory(), arguments[arg]);
                    }
                    if (Util.StringTools.IsSwitch(arguments[arg], "translationmasterfile"))
                    {
                        arg++;

                        if (arg < arguments.Length)
                            translationMasterFile = Util.IO.FileTools.GetAbsolutePath(System.IO.Directory.GetCurrentDirectory(), arguments[arg]);
                    }
                }
            }
            catch (Exception)
            {
            }

            if (!string.IsNullOrEmpty(tclSourcePath) && !string.IsNullOrEmpty(translationMasterFile))
                return true;

            return false;
        }
    }

    /// <summary>
    /// Loads several resource files into one container in the order they were given and writes the
    /// result to a single UTF-8 file.
    /// </summary>
    internal class ResourceMerging : ICommandLineAction
    {
        System.Collections.Generic.List<string> inputFiles = new System.Collections.Generic.List<string>();
        string outputFile;

        private ResourceMerging()
        {
        }

        public static ResourceMerging CreateFromCommandLine(string[] args)
        {
            var resourceMerger = new ResourceMerging();

            if (resourceMerger.ParseCommandline(args))
                return resourceMerger;

            return null;
        }

        public void Execute()
        {
             Console.OpenStandardOutput();
            
            if (inputFiles.Count == 0)
                throw new InvalidOperationException("We need one or more than one input file");

            Util.MSLog.LoggingLevel = Util.MSLog.LevelAll;

            var result = new Util.RuntimeResources.RuntimeResourcesContainer();

            // Inputs are loaded one after another into the same container before anything is
            // written.
            foreach(var input in inputFiles)
            {
                result.Load(input);
            }

            // The false argument overwrites any existing output file instead of appending to it.
            using (var sw = new System.IO.StreamWriter(outputFile, false, System.Text.Encoding.UTF8))
            {
                result.Save(sw);
            }

            Console.WriteLine(string.Empty);
        }

        /// <summary>
        /// Each mergeresources switch adds one input, so the switch may repeat; if mergeoutput
        /// repeats, the last value wins. Paths are kept as typed, so relative ones resolve against
        /// the current directory when the files are opened.
        /// </summary>
        bool ParseCommandline(string[] arguments)
        {
            try
            {
                for (int arg = 0; arg < arguments.Length; arg++)
                {
                    if (Util.StringTools.IsSwitch(arguments[arg], "mergeresources"))
                    {
                        arg++;

                        if (arg < arguments.Length)
                            inputFiles.Add(arguments[arg]);
                    }
                    else if (Util.StringTools.IsSwitch(arguments[arg], "mergeoutput"))
                    {
                        arg++;

                        if (arg < arguments.Length)
                            outputFile = arguments[arg];
                    }
                }
            }
            catch (Exception)
            {
            }

            if (inputFiles.Count > 0 && !string.IsNullOrEmpty(outputFile))
                return true;

            return false;
        }
    }
}
