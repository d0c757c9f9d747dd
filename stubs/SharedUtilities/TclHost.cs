// Stand-in for the CAD host's Tcl environment. Plain Tcl is handed on to Debian's Tcl 8.6 (tclsh,
// package tcl8.6), run as a process; the host's own commands that scripts call (SharedLogical) are
// defined in Tcl before the script runs. What the script prints comes back as messages, and the
// value it returns as the result.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SharedUtilitiesManaged
{
    public static class TclHost
    {
        private const string Driver = @"
namespace eval ::SharedHost { variable logicals; array set logicals {} }

# Logical names: SharedLogical add|delete|exists|get NAME ?VALUE?
proc SharedLogical { op name { value """" } } {
    switch -- $op {
        add { set ::SharedHost::logicals($name) $value }
        delete { unset -nocomplain ::SharedHost::logicals($name) }
        exists { return [info exists ::SharedHost::logicals($name)] }
        get { return $::SharedHost::logicals($name) }
        default { error ""SharedLogical: unknown operation $op"" }
    }
}

lassign $argv __script __result __provider __unittesting
set ::__MINESCHED_UNIT_TESTING__ $__unittesting
fconfigure stdout -encoding utf-8
if { $__provider ne """" } { source -encoding utf-8 $__provider }
set __code [catch { source -encoding utf-8 $__script } __value]
set __out [open $__result w]
fconfigure $__out -encoding utf-8
puts -nonewline $__out $__value
close $__out
exit $__code
";

        /// <summary>
        /// The Tcl shell used: TCLSH when set, else tclsh8.6.
        /// </summary>
        public static string Shell
        {
            get { return Environment.GetEnvironmentVariable("TCLSH") ?? "tclsh8.6"; }
        }

        /// <summary>
        /// Runs <paramref name="script"/>, first sourcing <paramref name="providerScript"/> when given.
        /// Each line the script prints is passed to <paramref name="message"/> (errors with severe
        /// severity). Returns true when the script ran without error; <paramref name="result"/> is
        /// its value or its error message.
        /// </summary>
        public static bool Run(string script, string providerScript, bool unitTesting, Action<SSIMSG_SEVERITY, string> message, out string result)
        {
            var folder = Path.Combine(Path.GetTempPath(), "minesched-tcl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var driverFile = Path.Combine(folder, "driver.tcl");
                var scriptFile = Path.Combine(folder, "script.tcl");
                var resultFile = Path.Combine(folder, "result.txt");
                var encoding = new UTF8Encoding(false);
                File.WriteAllText(driverFile, Driver, encoding);
                File.WriteAllText(scriptFile, script, encoding);

                var startInfo = new ProcessStartInfo(Shell)
                {
                    Arguments = string.Join(" ", Quote(driverFile), Quote(scriptFile), Quote(resultFile), Quote(providerScript ?? string.Empty), unitTesting ? "1" : "0"),
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    StandardOutputEncoding = encoding,
                    StandardErrorEncoding = encoding
                };
                using (var process = new Process { StartInfo = startInfo })
                {
                    process.OutputDataReceived += (s, e) => { if (e.Data != null) message(SSIMSG_SEVERITY.SSIMSG_INFO, e.Data); };
                    process.ErrorDataReceived += (s, e) => { if (e.Data != null) message(SSIMSG_SEVERITY.SSIMSG_SEVERE, e.Data); };
                    process.Start();
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    process.WaitForExit();
                    result = File.Exists(resultFile) ? File.ReadAllText(resultFile, Encoding.UTF8) : string.Empty;
                    return process.ExitCode == 0;
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private static string Quote(string argument)
        {
            return "\"" + argument + "\"";
        }
    }
}
