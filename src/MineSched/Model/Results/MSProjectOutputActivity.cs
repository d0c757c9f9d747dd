/*
 * Wraps an activity with a prefix and suffix that are used when naming its output. The prefix
 * defaults to the activity name plus an underscore and the suffix to empty. Grid validation
 * rejects either one when it matches ScheduleDefinition.InvalidLocationNameCharacters, so the
 * added text must obey the same character rules as location names.
 */
using System;
using MineSched.Util.Localization;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Model.Activities;


namespace MineSched.Model.Results
{
    // 359 Small Change Request 131024 - Allow MSProject activity output to specify different names in outputs
    [Serializable]
    public class MSProjectOutputActivity : IDXDataErrorInfo
    {        
        /// <summary>
        /// For example, activity "Drill" gives "Drill_".
        /// </summary>
        public static string CreateDefaultPrefix(string activityName)
        {
            return activityName + "_";
        }

        public MSProjectOutputActivity(Activity a)
        {
            Activity = a;
            // Name reads from the activity just assigned, so a null activity gives an empty name
            // and a prefix of "_".
            Prefix = CreateDefaultPrefix(Name); 
            Suffix = "";
        }

        private Activity _Activity;
        public Activity Activity
        {
            get { return _Activity; }
            set { _Activity = value; }
        }

        public string Name
        {
            // A null activity reads as an empty name, not an exception.
            get { if (Activity == null) { return ""; } return Activity.Name; } 
        }

        private string _Prefix;
        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; } 
        }

        private string _Suffix;
        public string Suffix
        {
            get { return _Suffix; }
            set { _Suffix = value; }
        }

        /// <summary>
        /// No row-level error is ever reported; all checks are per property.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
            
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // Starts at None so names other than Prefix and Suffix never report an error.
            info.ErrorType = ErrorType.None;
            if (propertyName == "Prefix")
            {
                // Check invalid characters 
                if (ScheduleDefinition.InvalidLocationNameCharacters.IsMatch(Prefix))
                {
                    info.ErrorType = ErrorType.Critical;
                    
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_FieldHasInvalidChars);
                }
            }
            else if (propertyName == "Suffix")
            {
                // Check invalid characters 
                if (ScheduleDefinition.InvalidLocationNameCharacters.IsMatch(Suffix))
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_FieldHasInvalidChars);
                }
            }
        }
    }
}
