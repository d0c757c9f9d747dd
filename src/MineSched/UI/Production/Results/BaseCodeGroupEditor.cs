using MineSched.Model;

namespace MineSched.UI.Production.Results
{
    /// <summary>
    /// Base control for editors that work on a code group of a custom report.
    /// </summary>
    public class BaseCodeGroupEditor : ScenarioAwareControl
    {
        /// <summary>
        /// The <see cref="CustomReportDefinition"/> that contains the <see cref="CustomReportCodeGroup"/> we're
        /// currently editing..
        /// </summary>
        /// <value>
        /// The report.
        /// </value>
        public CustomReportDefinition Report { get; private set; }

        /// <summary>
        /// The codegroup that we are currently editing
        /// </summary>
        /// <value>
        /// The codegroup.
        /// </value>
        public CustomReportCodeGroup CodeGroup { get; private set; }

        /// <summary>
        /// Connects this control to a report and one of its code groups.
        /// </summary>
        /// <param name="customReportDefinition">The custom report definition.</param>
        /// <param name="customReportCodeGroup">The custom report code group.</param>
        public void SetDataSource(CustomReportDefinition customReportDefinition, CustomReportCodeGroup customReportCodeGroup)
        {
            // Changes are found by reference, so passing the same objects again fires no
            // callbacks.
            bool codeGroupChanged = !ReferenceEquals(customReportCodeGroup, CodeGroup);

            bool reportChanged = !ReferenceEquals(customReportDefinition, Report);

            // The old code group is disconnected before the old report, and connection runs in the
            // reverse order, so code group handlers always run while their report is still
            // attached.
            if (codeGroupChanged && CodeGroup != null)
                OnDisconnectCodeGroup();

            if (reportChanged && Report != null)
                OnDisconnectReport();

            // Both properties are replaced before any connect callback runs, so OnConnectReport
            // already sees the new CodeGroup.
            if (reportChanged)
                Report = customReportDefinition;
            if (codeGroupChanged)
                CodeGroup = customReportCodeGroup;

            // Passing null disconnects without connecting again; connect callbacks only fire for a
            // non-null new value.
            if (reportChanged && Report != null)
                OnConnectReport();
            if (codeGroupChanged && CodeGroup != null)
                OnConnectCodeGroup();
        }

        /// <summary>
        /// Called after the editor is connected to the Report.
        /// </summary>
        protected virtual void OnConnectReport()
        {
        }

        /// <summary>
        /// Called just before the editor is disconnected from the Report.
        /// </summary>
        protected virtual void OnDisconnectReport()
        {
        }

        /// <summary>
        /// Called after the editor is connected to the Code Group.
        /// </summary>
        protected virtual void OnConnectCodeGroup()
        {
        }

        /// <summary>
        /// Called just before the editor is disconnected from the Code Group.
        /// </summary>
        protected virtual void OnDisconnectCodeGroup()
        {
        }
    }
}
