using MineSched.Util.Localization;

namespace MineSched.Logic {
    /// <summary>
    /// How the Tcl script should behave when being run by the scenario :
    /// <b>Normal</b>: pause the Tcl script at specific points for user interaction (Script Parameters, results preview);
    /// <b>UnitTesting</b>: the Tcl script runs to completion without manual intervention.
    /// </summary>
    [NonLocalised]
    public enum ScriptExecutionMode {
        /// <summary>
        /// Pauses the script at set points for user interaction.
        /// </summary>
        Normal,
        /// <summary>
        /// Runs the script to completion with no manual steps.
        /// </summary>
        UnitTesting,
        /// <summary>
        /// Runs the script in the program's own process, from its task window, pausing like
        /// Normal.
        /// </summary>
        InProcess,
    }
}
