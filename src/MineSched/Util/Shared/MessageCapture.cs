namespace MineSched.Util.Shared
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SharedUtilitiesManaged;

    /// <summary>
    /// Utility classto allow capturing of log messages.
    /// </summary>
    public class MessageCapture : IDisposable
    {
        /// <summary>
        /// Reference to the shared utilities wrapper.
        /// </summary>
        private readonly MineSchedSharedUtilitiesWrapper _sharedUtilitiesWrapper;

        /// <summary>
        /// All the messages found since the start of the message capture.
        /// </summary>
        private readonly List<Tuple<SSIMSG_SEVERITY, string>> _allMessages = new List<Tuple<SSIMSG_SEVERITY, string>>();

        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageCapture"/> class.
        /// </summary>
        /// <param name="sharedUtilitiesWrapper">The shared utilities wrapper to listen to.</param>
        internal MessageCapture(MineSchedSharedUtilitiesWrapper sharedUtilitiesWrapper)
        {
            _sharedUtilitiesWrapper = sharedUtilitiesWrapper;
            _sharedUtilitiesWrapper.FeedbackMessage += MessageCallback;
        }

        ~MessageCapture()
        {
            Dispose();
        }

        /// <summary>
        /// Removes the message capture from the utility wrapper.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _sharedUtilitiesWrapper.FeedbackMessage -= MessageCallback;
                _disposed = true;
            }
        }

        /// <summary>
        /// Gets the messages for the given severity levels.
        /// </summary>
        /// <param name="severities">The severities.</param>
        /// <returns>All messages matching the one of the given severities.</returns>
        public IEnumerable<string> GetMessagesOfSeverity(params SSIMSG_SEVERITY[] severities) =>
            from i in _allMessages where severities.Contains(i.Item1) select i.Item2;

        /// <summary>
        /// Gets the information messages.
        /// </summary>
        /// <value>
        /// All the information messages.
        /// </value>
        public IEnumerable<string> Information => GetMessagesOfSeverity(SSIMSG_SEVERITY.SSIMSG_INFO);

        /// <summary>
        /// Gets the warning messages.
        /// </summary>
        /// <value>
        /// All the warning messages.
        /// </value>
        public IEnumerable<string> Warnings => GetMessagesOfSeverity(SSIMSG_SEVERITY.SSIMSG_WARNING);

        /// <summary>
        /// Gets the error messages.
        /// </summary>
        /// <value>
        /// All the error messages.
        /// </value>
        public IEnumerable<string> Errors => GetMessagesOfSeverity(SSIMSG_SEVERITY.SSIMSG_SEVERE);

        /// <summary>
        /// Gets all the messages.
        /// </summary>
        /// <value>
        /// All the messages.
        /// </value>
        public IEnumerable<string> AllMessages => _allMessages.Select(s => s.Item2);

        /// <summary>
        /// The message callback for the shared utilities wrapper.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The arguments.</param>
        private void MessageCallback(object sender, FeedbackMessageEventArgs e)
        {
            _allMessages.Add(new Tuple<SSIMSG_SEVERITY, string>(e.Severity, e.Message));
        }
    }
}
