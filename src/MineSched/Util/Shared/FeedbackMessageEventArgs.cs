/*
 * Carries an immutable pair of message severity and text to event handlers; only code in the same
 * assembly can create one.
 */
using System;

namespace MineSched.Util.Shared
{

    public class FeedbackMessageEventArgs : EventArgs
    {
        internal FeedbackMessageEventArgs(SharedUtilitiesManaged.SSIMSG_SEVERITY severity, string message)
        {
            Severity = severity;
            Message = message;
        }

        public SharedUtilitiesManaged.SSIMSG_SEVERITY Severity { get; private set; }

        public string Message { get; private set; }
    }
}
