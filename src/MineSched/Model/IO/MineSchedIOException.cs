using System;
using System.IO;

namespace MineSched.Model.IO
{
    /// <summary>
    /// A scenario file that can't be read or written; the message is shown to the user.
    /// </summary>
    public class MineSchedIOException : IOException
    {
        public MineSchedIOException(string message)
            : base(message)
        {
        }

        public MineSchedIOException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
