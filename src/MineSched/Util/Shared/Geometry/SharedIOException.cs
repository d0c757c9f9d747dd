/*
 * IOException raised when a data set save fails; it carries the failed location and a read-only
 * copy of the model's error messages, taken when the exception is created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MineSched.Util.Shared.Geometry
{
    public class SharedIOException : IOException
    {
        public IList<string> ErrorMessages { get; private set; }
        public string Location { get; private set; }

        public SharedIOException(IEnumerable<string> errorMessages, string location)
            : base(String.Format("Unable to save data set to {0}", location))
        {
            ErrorMessages = errorMessages.ToList().AsReadOnly();
            Location = location;
        }
    }
}
