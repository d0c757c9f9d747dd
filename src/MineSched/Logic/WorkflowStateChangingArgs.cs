/*
 * Event arguments for a change of workflow section, carrying the old and new WorkflowSections
 * fixed at construction and a Cancel flag.
 */
namespace MineSched.Logic {
    public class WorkflowStateChangingArgs : System.EventArgs {
        private readonly WorkflowSections oldSection, newSection;
        /// <summary>
        /// Starts false and is the only member that can change after construction.
        /// </summary>
        public bool Cancel { get; set; }

        public WorkflowStateChangingArgs(WorkflowSections oldSection, WorkflowSections newSection) {
            this.oldSection = oldSection;
            this.newSection = newSection;
        }

        public WorkflowSections OldSection { get { return oldSection; } }

        public WorkflowSections NewSection { get { return newSection; } }
    }
}
