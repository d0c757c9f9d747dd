/*
 * Validates development rate rules one grid column per call: GetPropertyError checks the named
 * column and writes its verdict into the supplied ErrorInfo. The location filter is required. The
 * resource filter, parameter and value must be filled together or left blank together, as
 * IsBlankFieldsValid tests. The rule also reports its Length as the length along, and a single
 * static flag sets RaiseEvents for every instance.
 */
using System;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Model.Properties;
using MineSched.Util.Localization;
using MineSched.Maths;
using MineSched.Model.Activities;

namespace MineSched.Model {
    public class DevelopmentRateRule : MiningRateRule, IHasLengthAlong {

        public DevelopmentRateRule()
            : base() {
        }

        /// <summary>
        /// Static, so switching it off changes RaiseEvents for all development rate rules at once,
        /// not for one instance.
        /// </summary>
        public static bool RaiseEventsFlag { get { return raiseEventsFlag; } set { raiseEventsFlag = value; } }
        private static bool raiseEventsFlag = true;


        protected override bool RaiseEvents(){
            return RaiseEventsFlag;
        }

        /// <summary>
        /// Exposes Length, which the base setter has already rounded down to three decimals.
        /// </summary>
        decimal IHasLengthAlong.LengthAlong {
            get { return Length; }
        }
        /// <summary>
        /// Fields are valid only if all are used or all are not used
        /// </summary>
        private bool IsBlankFieldsValid {
            get {
                bool hasResource = !ResourceWildcard.Equals(FilterHelper.Nothing);
                bool hasParameter = !string.IsNullOrEmpty(Parameter);
                bool hasValue = !string.IsNullOrEmpty(Value);
                // Example: a resource filter set, Parameter "X" and Value empty gives false. Null
                // and empty text count the same, since both getters return an empty string for
                // null.
                return (hasResource && hasParameter && hasValue) || (!hasResource && !hasParameter && !hasValue);
            }
        }

        public override void GetPropertyError(string propertyName, ErrorInfo info) {
            // Starting from None means a column that passes every check below always ends with no
            // error.
            info.ErrorType = ErrorType.None;
            if(propertyName == "LocationWildcard" && LocationWildcard.Equals(FilterHelper.Nothing)) {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
            } else if(propertyName == "ResourceWildcard") {
                if(IsProdFact) {
                    if(!ResourceWildcard.Equals(FilterHelper.Nothing)) {
                        info.ErrorType = ErrorType.Critical;
                        info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
                    }
                } else if(!IsBlankFieldsValid && ResourceWildcard.Equals(FilterHelper.Nothing)) {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_InvalidBlankRowsForMiningRateRule);
                }
            } else if(propertyName == "Parameter") {
                if(!IsBlankFieldsValid && string.IsNullOrEmpty(Parameter)) {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_InvalidBlankRowsForMiningRateRule);
                }
            } else if(propertyName == "Value") {
                if(!IsBlankFieldsValid && string.IsNullOrEmpty(Value)) {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_InvalidBlankRowsForMiningRateRule);
                }
            }
        }
    }
}
