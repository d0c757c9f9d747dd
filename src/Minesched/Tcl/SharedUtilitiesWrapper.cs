using System;
using System.Runtime.InteropServices;
using Minesched.Tcl;
using SharedUtilitiesManaged;

namespace Minesched.Tcl
{
    /// <summary>
    /// Wrapper for an interface SharedUtilities, declared in Shared Utilities.
    /// </summary>
    /// <remarks>
    /// How to use by Derived class:
    /// <para>
    /// - Implement methods as needed and create nesessary fields.</para>
    /// <para>
    /// - Add parameters into the constructor of the derived class as paramters needed in methods implementations.</para>
    /// <para>
    /// - Do not forget raise methods from base at the start and add base class into the Dispose() function by pasring 
    /// (bool = true by default) into the base.Dispose(bool) method</para>
    /// </remarks>
    public abstract partial class SharedUtilitiesWrapper : IDisposable
    {
        /// <summary>
        /// Raw pointer to the native proxy. The garbage collector does not track or free what it
        /// points to, so releasing it is left to the Dispose path.
        /// </summary>
        private unsafe SharedUtilitiesWrapperProxy* _proxy;
        
        /// <summary>
        /// Display message to the user
        ///
        /// </summary>
        /// <param name="sev"> message severity
        ///
        /// </param>
        /// <param name="message"> message text
        ///
        /// </param>
        public abstract void DisplayMessage(SSIMSG_SEVERITY sev, String message);


        /// <summary>
        /// Internal, so only this assembly can reach the native pointer.
        /// </summary>
        internal unsafe SharedUtilitiesWrapperProxy* GetProxy()
        {
            return _proxy;
        }

        /// <summary>
        /// sets a system option
        ///
        /// </summary>
        /// <param name="option"> option name
        ///
        /// </param>
        /// <param name="value"> option value
        ///
        /// </param>
        public virtual void SetSystemOption(String option, String value) 
        {
        }


        /// <summary>
        /// gets a system option, if not found returns default
        ///
        /// </summary>
        /// <param name="option"> option name
        ///
        /// </param>
        /// <returns> option value or default
        ///
        /// </returns>
        public virtual String GetSystemOption(String option)
        {
            // Forwards to the two-argument overload, so overriding only that one also changes this
            // lookup.
            return GetSystemOption(option, "");
        }
        /// <summary>
        /// gets a system option, if not found returns default
        ///
        /// </summary>
        /// <param name="option"> option name
        ///
        /// </param>
        /// <param name="default_val"> default value
        ///
        /// </param>
        /// <returns> option value or default
        ///
        /// </returns>	
        public virtual String GetSystemOption(String option, String default_val)
        {
            // With no override, every lookup acts as "not found" and returns the caller's default
            // unchanged.
            return default_val;
        }
        /// <summary>
        /// removes system option
        ///
        /// </summary>
        /// <param name="option"> option name
        ///
        /// </param>
        public virtual void ClearSystemOption(String option)
        {
        }


        /// <summary>
        /// asks user whether to overwrite existing file for display
        /// returns value which corresponds to SSIQRY_ANSWER enum
        /// </summary>
        /// <param name="message"> </param>
        public virtual SSIQRY_ANSWER QueryUser(String message)
        {
            // With no override, every query gets IDNO_REGEN without asking anyone.
            return SSIQRY_ANSWER.IDNO_REGEN;
        }
        /// <summary>
        /// sets UI displey value option that can be displayed in UI
        ///
        /// </summary>
        /// <param name="option"> option name, it will be capitalized in UI
        ///
        /// </param>
        /// <param name="value"> option value
        ///
        /// </param>
        public virtual void SetUIDisplayValue(String option, String value)
        {
        }

        /// <summary>
        /// clears UI displey value option
        ///
        /// </summary>
        /// <param name="option"> option name, it will be capitalized in UI
        ///
        /// </param>
        public virtual void ClearUIDisplayValue(String option)
        {
        }

        /// <summary>
        /// Checks for the files existance and pops-up message box if overwrite is off in the preferences
        /// </summary>
        /// <param name="filename">the file to check</param>
        /// <returns>true if file exists, false otherwise</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CheckFileExistsWithDialog(string filename)
        {
            // U1 marshals the result as a one-byte bool for the native caller. With no override,
            // the file is always reported as absent.
            return false;
        }

        /// <summary>
        /// Expands the path name according to PathExpanders.txt
        /// </summary>
        /// <param name="path">path to expand</param>
        public virtual string ExpandPathName(string path)
        {
            // With no override, the path comes back unchanged.
            return path;
        }

        /// <summary>
        /// refresh userspace navigator
        /// </summary>
        /// <param name="path">path to expand</param>
        public virtual void RefreshNavigator(string path)
        {
        }

        /// <summary>
        /// Check to see if the user has valid licenses for the data plugins
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AreDataPluginsLicenced()
        {
            // With no override, the licence check always passes.
            return true;
        }

        /// <summary>
        /// Strip the workspace and expander prefixes from the filename
        /// </summary>
        /// <param name="filename">the file to check</param>
        public virtual string StripPluginPrefixes(string filename)
        {
            // With no override, the filename comes back unchanged.
            return filename;
        }

        /// <summary>
        /// U1 makes the native side see a one-byte bool parameter. The default does nothing.
        /// </summary>
        public virtual void ToggleTranslationsVisible(SSIMSG_SEVERITY sev, [MarshalAs(UnmanagedType.U1)] bool on)
        {
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose call
        /// </summary>
        /// <param name="t">true if calling managed, false if GC</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            // CloseHandle runs only on the explicit Dispose(true) path. When t is false, nothing
            // is released here.
            if (t)
            {
                CloseHandle();
            }
        }

        /// <summary>
        /// Dispose for native objects
        /// </summary>
        public void Dispose()
        {
            // Derived classes override Dispose(bool) and must call the base version, or
            // CloseHandle is never reached.
            Dispose(true);
            // Called after Dispose(true) so the runtime does not also finalize an object that has
            // already been cleaned up.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
