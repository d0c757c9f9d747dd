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
    public class ManualBlockPrecedenceDefinition
        : ICloneable,
          IDXDataErrorInfo
    {
        /// <summary>
        /// Settings for the block precedence source; a new instance starts active to match the
        /// DefaultValue attribute.
        /// </summary>
        private bool _Active;
        private FileReference _StringFile;

        public ManualBlockPrecedenceDefinition()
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

        public FileReference StringFile
        {
            get { return _StringFile; }
            set { _StringFile = value; }
        }

        #region ICloneable Members

        public object Clone()
        {
            // The copy shares the same FileReference instance as the original.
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
            if (propertyName == "StringFile")
            {                
                // Only a missing file reference is flagged; the file itself is not checked here.
                if (StringFile == null)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format((() => Properties.Resources.InvalidGridRow_NoTextValue));
                }
            }
        }
        
        #endregion


    }


}
