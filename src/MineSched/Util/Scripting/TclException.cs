/*
 * Wraps a Tcl error for .NET callers and rebuilds a readable Message from the Tcl errorInfo text.
 * When no message is given, the first line of errorInfo serves as the error message, and the
 * quoted procedure and file names in the trace lines form a stack trace.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MineSched.Util.Scripting
{
    public class TclException : ApplicationException
    {
        string _errorInfo;
        string _TclMessage;

        public TclException(string message, string errorInfo)
        {
            _TclMessage = message;
            _errorInfo = errorInfo;
        }

        public TclException(string errorInfo)
        {
            _errorInfo = errorInfo;
        }

        /// <summary>
        /// Lays out the message and the stack trace entries as indented lines under fixed headings;
        /// Trim removes the trailing newline.
        /// </summary>
        public override string Message
        {
            get
            {
                StringBuilder builder = new StringBuilder();

                builder.Append("Exception thrown in TCL");
                builder.AppendLine();
                builder.Append("   TCL Error Message:");
                builder.AppendLine();
                builder.Append("      ");
                builder.Append(this.TclMessage);
                builder.AppendLine();
                builder.Append("   TCL Stack Trace:");
                builder.AppendLine();
                foreach (var item in TclStackTrace)
                {
                    builder.Append("      ");
                    builder.Append(item);
                    builder.AppendLine();
                }

                return builder.ToString().Trim();
            }
        }

        public string errorInfo
        {
            get { return _errorInfo; }
            set { _errorInfo = value; }
        }

        public string TclMessage
        {
            get
            {
                // Falls back to the first line of errorInfo.
                if (string.IsNullOrEmpty(_TclMessage))
                {
                    return GetLines()[0];
                }
                else
                {
                    return _TclMessage;
                }
            }
            set { _TclMessage = value; }
        }

        public List<string> TclStackTrace
        {
            get
            {
                List<string> retval = new List<string>();
                foreach (string line in GetLines())
                {
                    string trimmed = line.Trim();

                    if (trimmed.StartsWith("(procedure ") || trimmed.StartsWith("(file "))
                    {
                        int firstIndex = trimmed.IndexOf('"');
                        int lastIndex = trimmed.LastIndexOf('"');
                        retval.Add(trimmed.Substring(firstIndex + 1, lastIndex - 1 - (firstIndex + 1) + 1));
                    }


                }
                return retval;
            }
        }

        private string[] GetLines()
        {
            return this.errorInfo.Split('\n');
        }
    }
}
