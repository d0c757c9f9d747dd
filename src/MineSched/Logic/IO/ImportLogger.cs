using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Util.Geometry;
using SpreadsheetGear;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Logic.IO
{
    /// <summary>
    /// Collects messages during an import and can throw on the first error.
    /// </summary>
    public class ImportLogger
    {
        /// <summary>
        /// If the logger was created with exceptionOnError = true, and
        /// an error is logged, throw an exception
        /// </summary>
        private bool exceptionOnError;

        /// <summary>
        /// Messages reported during the import
        /// </summary>
        private List<ImportErrorDescription> messages = new List<ImportErrorDescription>();
        /// <summary>
        /// Default constructor, logged errors will not throw an exception
        /// </summary>
        public ImportLogger()
            : this(false)
        {
        }
        /// <summary>
        /// Initializes the import logger
        /// </summary>
        /// <param name="exceptionOnError">If true, logging an error throws an exception</param>
        public ImportLogger(bool exceptionOnError)
        {
            this.exceptionOnError = exceptionOnError;
        }

        /// <summary>
        /// Return all the messages generated
        /// </summary>
        public List<ImportErrorDescription> Messages
        {
            get { return messages; }
        }
 
        /// <summary>
        /// True once any message is above Info level.
        /// </summary>
        public bool HasWarningsOrErrors
        {
            get
            {
                return Messages.Any( o => o.ErrorLevel != ErrorLevel.Info);
            }
        }

        /// <summary>
        /// Clears the messages.
        /// </summary>
        public void ClearErrors()
        {
            messages.Clear();
        }

        public void Log(ErrorLevel level, string message)
        {
            DoLog(level, string.Empty, message);
        }

         public void Log(ErrorLevel level, string workbookRange, string message)
        {
         DoLog(level, workbookRange, message);
     }
     
         /// <summary>
         /// The text is only formatted when arguments are given, so a message with literal braces
         /// and no arguments is logged as it is and does not make string.Format throw.
         /// </summary>
         public void Log(ErrorLevel level, string workbookRange, string format, params object[] args)
         {
        //prevent formating unless the string has args!
             if (args.Length > 0)
            DoLog(level, workbookRange, string.Format(format, args));
        else
            DoLog(level, workbookRange, format);
        }

        /// <summary>
        /// The message is recorded before the throw, so the error that stops the import can still
        /// be found in Messages.
        /// </summary>
        private void DoLog(ErrorLevel level, string workbookRange, string msg)
        {
            if (messages != null)
                messages.Add(new ImportErrorDescription(msg, level, workbookRange));            

            if(level == ErrorLevel.Error && exceptionOnError)
               throw new ImportException();
        }
    }
}
