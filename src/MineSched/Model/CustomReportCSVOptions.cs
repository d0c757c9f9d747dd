namespace MineSched.Model {
    /// <summary>
    /// Describes the contents of a CSV file.
    /// </summary>
    public class CustomReportCSVOptions {
        /// <summary>
        /// Defaults put the title on line 1, the period on line 2 and contents from line 4; nothing
        /// here checks that the gaps agree with these indexes.
        /// </summary>
        public CustomReportCSVOptions() {
            TitleLine = 1;
            DateLine = 2;
            StartLine = 4;
            GapAfterDate = 0;
            GapAfterTitle = 1;
            GapBeforeTotal = 0;
        }

        /// <summary>
        /// The index of the title line.
        /// </summary>
        public int TitleLine { get; set; }

        /// <summary>
        /// The index of the line showing the period.
        /// </summary>
        public int DateLine { get; set; }

        /// <summary>
        /// The index of the line to start the contents.
        /// </summary>
        public int StartLine { get; set; }

        /// <summary>
        /// How many blank lines between <see cref="StartLine"/> and <see cref="DateLine"/>.
        /// </summary>
        public int GapAfterDate { get; set; }

        /// <summary>
        /// How many blank lines between <see cref="TitleLine"/> and <see cref="DateLine"/>.
        /// </summary>
        public int GapAfterTitle { get; set; }

        /// <summary>
        /// How many blank lines between end of <see cref="StartLine"/> and <see cref="DateLine"/>, and the line starting "Total".
        /// </summary>
        public int GapBeforeTotal { get; set; }

        /// <summary>
        /// Creates a shallow copy of the options.
        /// </summary>
        /// <returns>A new instance with the same values.</returns>
        public CustomReportCSVOptions Clone() {
            // All members are value types, so the shallow copy is fully independent of the source.
            return (CustomReportCSVOptions)MemberwiseClone();
        }
    }
}
