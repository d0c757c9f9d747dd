using System.Linq;
using System.Text;

namespace MineSched.Util.Scripting
{
    /// <summary>
    /// Builds the Tcl that runs one named function of the scheduling engine: its parameters go in
    /// a dict, name to value, with the working directory under WorkingDirectory, and the engine's
    /// answer becomes the script's result:
    /// <code>
    /// set __function_parameters [dict create]
    /// dict set __function_parameters ResultsFolder "C:/scenario/results"
    /// set __global_minesched_result [MineSchedRunFunction "Prepare_Model" $__function_parameters]
    /// </code>
    /// A value is written between double quotes as given, so callers escape text that needs it
    /// (<see cref="ScriptBuilder.EscapeTCLString"/>); a list parameter is written as a Tcl list.
    /// </summary>
    public class FunctionScriptBuilder : ScriptBuilder
    {
        private readonly string functionName;

        public FunctionScriptBuilder(string functionName)
            : base(string.Empty)
        {
            this.functionName = functionName;
        }

        public override string Script
        {
            get
            {
                var script = new StringBuilder();
                script.AppendLine("set __function_parameters [dict create]");
                if (WorkingDirectory != null)
                {
                    script.AppendFormat("dict set __function_parameters WorkingDirectory \"{0}\"", WorkingDirectory.ToString().Replace('\\', '/')).AppendLine();
                }
                foreach (var p in Parameters.OrderBy(p => p.Key))
                {
                    script.AppendFormat(IsList(p.Key) ? "dict set __function_parameters {{{0}}} [list {1}]" : "dict set __function_parameters {{{0}}} \"{1}\"", p.Key, p.Value).AppendLine();
                }
                script.AppendFormat("set __global_minesched_result [MineSchedRunFunction \"{0}\" $__function_parameters]", EscapeTCLString(functionName)).AppendLine();
                return script.ToString();
            }
        }
    }
}
