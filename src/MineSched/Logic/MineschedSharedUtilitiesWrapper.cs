using Minesched.Tcl;
using System.Text;

namespace MineSched.Logic
{
    /// <summary>
    /// Passes shared-utility option calls to the option system and keeps displayed messages for
    /// later reading.
    /// </summary>
    internal class MineschedSharedUtilitiesWrapper : SharedUtilitiesWrapper
    {
        /// <summary>
        /// Link back to the option system
        /// </summary>
        private SharedOptionsProxy optionsProxy;

        /// <summary>
        /// Inherited from <see cref="SharedUtilitiesWrapper"/>
        /// </summary>
        /// <param name="option">Option name</param>
        /// <param name="value">Option value</param>
        public override void SetSystemOption(string option, string value)
        {
            optionsProxy.SharedSetOption(option, value);
        }

        /// <summary>
        /// Inherited from <see cref="SharedUtilitiesWrapper"/>
        /// </summary>
        /// <param name="option">Option name</param>
        /// <param name="default_val">Default value to return if not already set</param>
        /// <returns>Value of the option otherwise the default</returns>
        public override string GetSystemOption(string option, string default_val)
        {
            string value = default_val;
            var have_val = optionsProxy.SharedGetOption(option);
            // A null from the proxy means the option is not set, so the caller's default is
            // returned. An empty string counts as set.
            if(have_val != null)
            {
                value = have_val;
            }
            return value;
        }

        /// <summary>
        /// Inherited from <see cref="SharedUtilitiesWrapper"/>
        /// </summary>
        /// <param name="option">Option name</param>
        public override void ClearSystemOption(string option)
        {
            optionsProxy.SharedClearOption(option);
        }

        /// <summary>
        /// Constructor, but do not create new static items here, see
        /// <see cref="SharedUtilitiesWrapper.RegisterWithManaged"/>
        /// </summary>
        public MineschedSharedUtilitiesWrapper()
        {
            // Only instance fields are created here; static setup belongs in RegisterWithManaged.
            m_messages = new StringBuilder();
            optionsProxy = new SharedOptionsProxy();
        }

        /// <summary>
        /// Squirrel away messages so we can get them later if we want.
        /// </summary>
        private StringBuilder m_messages;
        public string Messages { get { return m_messages.ToString(); } }

        /// <summary>
        /// Inherited from <see cref="SharedUtilitiesWrapper"/>
        /// </summary>
        public override void DisplayMessage(SharedUtilitiesManaged.SSIMSG_SEVERITY sev, string message)
        {
            // The severity is dropped, so Messages holds only the text, one message per line.
            m_messages.AppendLine(message);
        }

        /// <summary>
        /// Always returns true and never shows a dialog, so shared code carries on as if the file
        /// exists.
        /// </summary>
        public override bool CheckFileExistsWithDialog(string filename)
        {
            return true;
        }
    }
}
