/*
 * Exception that holds either a message or an item name with a list of haul route names.
 */
namespace MineSched.UI.SetupSchedule.Haulage
{
    using System;
    using System.Collections.Generic;

    public class HaulageGeometryReferenceException : Exception
    {
        public HaulageGeometryReferenceException( string message ) : base( message ) { }
        /// <summary>
        /// Both properties stay null when the message-only constructor is used, and this
        /// constructor keeps the caller's list rather than a copy.
        /// </summary>
        public HaulageGeometryReferenceException( string itemName, List<string> haulRouteName)
        {
            ItemName = itemName;
            HaulRouteNameList = haulRouteName;
        }

        public string ItemName { get; private set; }
        public List<string> HaulRouteNameList { get; private set; }
    }
}
