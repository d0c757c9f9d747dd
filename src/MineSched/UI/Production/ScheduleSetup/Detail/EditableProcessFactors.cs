using MineSched.Model;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    /// <summary>
    /// What the process factors editor of the locations step edits for one selected process: the
    /// process and its factors.
    /// </summary>
    public class EditableProcessFactors
    {
        public EditableProcessFactors(ProcessDefinition process)
        {
            Process = process;
        }

        public ProcessDefinition Process { get; private set; }

        public FixedBindingList<ProcessFactor> Factors
        {
            get { return Process.Factors; }
        }
    }
}
