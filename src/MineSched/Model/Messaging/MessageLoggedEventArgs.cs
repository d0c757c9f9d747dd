/*
 * Carries a logged message as a key or format string, a fallback translation, string arguments and
 * an indent level. ToString looks the key up as a message resource for the current UI culture. If
 * no text resource is found, it falls back to the translation and then to the key itself. It then
 * fills in the arguments, tolerating malformed formats, and strips the translation prefix markers.
 * ToIndentedString puts three spaces per indent level in front of that text.
 */
using System;
using System.Text;
using System.Threading;
using MineSched.Util.RuntimeResources;

namespace MineSched.Model.Messaging
{
    public class MessageLoggedEventArgs : EventArgs
    {
        private string _Translated;
        private string _Message;
        private string[] _Args;
        private int _Indent;

        public MessageLoggedEventArgs(int indent, string translated, string format, params string[] args)
        {
            _Translated = translated;
            _Message = format;
            _Args = args;
            _Indent = indent;
        }

        public string Message
        {
            get { return _Message; }
        }

        public string[] Args
        {
            get { return _Args; }
        }

        public int Indent
        {
            get { return _Indent; }
        }

        /// <summary>
        /// Replace removes each marker wherever it appears in the text, not only at the start.
        /// </summary>
        private static string RemoveTranslationPrefixes(string message)
        {
            message = message.Replace("MESSAGE::", "");
            message = message.Replace("ERROR::", "");
            message = message.Replace("WARNING::", "");
            message = message.Replace("MSI::", "");

            return message;
        }

        /// <summary>
        /// If string.Format throws, placeholders are substituted by hand. For example, "Done {0} of
        /// {1} }" with "3" and "5" fails Format because of the lone brace, but gives "Done 3 of 5
        /// }". If that also fails, such as on a null argument, the unformatted text is returned.
        /// </summary>
        private static string SafeFormat(string msg, object[] args)
        {
            try
            {
                return string.Format(msg, args);
            }
            catch
            {
                try
                {
                    StringBuilder builder = new StringBuilder(msg);
                    for (int i=0; i < args.Length; i++)
                    {
                        builder.Replace( string.Format("{{{0}}}", i), args[i].ToString() );
                    }
                    return builder.ToString();
                }
                catch
                {
                    return msg;
                }
            }
        }
        
        public override string ToString()
        {

            // Formatting runs only when arguments exist, so messages without arguments may contain
            // literal braces.
            if (_Args != null && _Args.Length > 0)
            {
                return RemoveTranslationPrefixes(SafeFormat(GetLocalisedString(), _Args));
            }
            else
            {
                return RemoveTranslationPrefixes(GetLocalisedString());
            }
        }

        private string GetLocalisedString()
        {
            

            // The "as" cast turns a resource that is not text into null, which sends the lookup
            // down the fallback path.
            ITextResource res = RuntimeResourceManager.Default.GetResource(RuntimeResourcesContainer.MESSAGE,
                                                            _Message,
                                                            "message",
                                                            Thread.CurrentThread.CurrentUICulture) as ITextResource;
                                            

            if (res != null)
            {
                return res.Text;
            }
            else
            {
                if (!string.IsNullOrEmpty(_Translated))
                {
                    return _Translated;
                }
                else
                {
                    return _Message;
                }
            }

        }

        public string ToIndentedString()
        {
            if (_Indent > 0)
            {
                StringBuilder builder = new StringBuilder();
                // Each level adds three spaces, so an indent of 2 gives six leading spaces; zero
                // or negative gives none.
                for (int i = 0; i < _Indent; i++)
                {
                    builder.Append("   ");
                }
                builder.Append(this.ToString());
                return builder.ToString();
            }
            else
            {
                return this.ToString();
            }
        }      
    }
}
