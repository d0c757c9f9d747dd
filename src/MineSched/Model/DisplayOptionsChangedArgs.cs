/*
 * Event data telling listeners what kind of display setting changed. Each constructor sets Change
 * and fills only the matching property, leaving the other two at their defaults.
 */
using MineSched.Util.Localization;
using System;

namespace MineSched.Model
{
    public class DisplayOptionsChangedArgs : EventArgs
    {
        /// <summary>
        /// Names and Tool_tips have no matching constructor here, so they can only be reached by
        /// assigning Change after construction.
        /// </summary>
        [NonLocalised]
        public enum ChangeType
        {
            DisplayOption,
            StandardParameterOption,
            OptionalParameters,
            Names,
            Tool_tips,
        }

        public DisplayOptionsChangedArgs(DisplayOptions.Option option)
        {
            Change = ChangeType.DisplayOption;
            DisplayOption = option;
        }

        public DisplayOptionsChangedArgs(DisplayOptions.StandardParameter parameter)
        {
            Change = ChangeType.StandardParameterOption;
            StandardParameter = parameter;
        }

        public DisplayOptionsChangedArgs(UserDefinedParameterDefinition[] userDefined)
        {
            Change = ChangeType.OptionalParameters;
            OptionalParameters = userDefined;
        }

        /// <summary>
        /// A handler should read only the property that matches Change, because the others are not
        /// filled.
        /// </summary>
        public ChangeType Change { get; set; }

        public DisplayOptions.Option DisplayOption { get; set; }

        public DisplayOptions.StandardParameter StandardParameter { get; set; }

        public UserDefinedParameterDefinition[] OptionalParameters { get; set; }
    }
}
