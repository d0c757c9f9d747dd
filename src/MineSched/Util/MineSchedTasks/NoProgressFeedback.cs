/*
 * Progress sink that discards every update: texts read as empty, progress reads as 0, and
 * Cancelling is always false, so work driven by it runs to the end. CancelImage is the only value
 * it keeps.
 */
namespace MineSched.Util.MineSchedTasks
{
    public class NoProgressFeedback : IProgressFeedback, ICancellationToken
    {
        #region IProgressFeedback Members

        public string Task
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        public string SubTask
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Range and indeterminate calls are ignored; Progress stays 0.
        /// </summary>
        public void SetProgressRange (int min, int max)
        {
        }

        public void SetProgressIndeterminate() { }

        public int Progress
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        #endregion

        #region ICancellationToken Members

        public bool Cancelling
        {
            get
            {
                return false;
            }
        }

        public object CancelImage
        {
            get;
            set;
        }

        #endregion
    }
}
