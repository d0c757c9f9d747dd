using System;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Model.Messaging;
using MineSched.Util.Localization;

namespace MineSched.Model
{
    /// <summary>
    /// The definition in a schedule of the source of the stope precedence information.
    /// </summary>
    [Serializable]
    public class StopePrecedenceDefinition
        : ICloneable,
          IDXDataErrorInfo
    {
        /// <summary>
        /// Settings for the stope precedence source; a new instance starts active to match the
        /// DefaultValue attribute.
        /// </summary>
        private bool _Active;
        private FileReference _PrecedencesFile;

        public StopePrecedenceDefinition()
        {
            Active = true;
        }


        /// <summary>
        /// The user set a flag to describe if these settings should be used. 
        /// This enables the user to field a scenario when the settings 
        /// already exists but are deactivated.
        /// </summary>
        [DefaultValue(true)]
        public bool Active
        {
            get { return _Active; }
            set { _Active = value; }
        }

        public FileReference PrecedencesFile
        {
            get { return _PrecedencesFile; }
            set { _PrecedencesFile = value; }
        }

        #region ICloneable Members

        public object Clone()
        {
            // The copy shares the same PrecedencesFile reference as the original.
            return MemberwiseClone();
        }

        #endregion

        #region IDXDataErrorInfo Members

        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            info.ErrorType = ErrorType.None;
            if (propertyName == "PrecedencesFile")
            {                
                // Only a null reference is flagged; whether the file exists or can be read is not
                // checked here.
                if (PrecedencesFile == null)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format((() => Properties.Resources.InvalidGridRow_NoTextValue));
                }
            }
        }
        
        #endregion


    }


}
