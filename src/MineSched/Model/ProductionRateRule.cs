/*
 * Validates production rate rules one grid column per call. It requires a location filter, a
 * resource filter unless the parameter contains "PRODFACT", an activity and a value. Unlike the
 * development rule check, the parameter itself is never checked.
 */
using System;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Util.Localization;
using MineSched.Model.Properties;
using MineSched.Model.Activities;

namespace MineSched.Model {
    public class ProductionRateRule : MiningRateRule {
        public ProductionRateRule()
            : base() {
        }

        public override void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info) {
            // Starts from no error, so only a failed check below leaves the cell marked.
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
                } else if(ResourceWildcard.Equals(FilterHelper.Nothing)) {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
                }
            } else if(propertyName == "Activity") {
                if(Activity == null) {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
                }
            } else if(propertyName == "Value" && string.IsNullOrEmpty(Value)) {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = Resources.InvalidGridRow_NoNumericValue;
            }
        }
    }
}
