/*
 * Holds two static fields of the partial LocationEditor control, so each value is shared by every
 * LocationEditor instance rather than kept per control.
 */
namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using MineSched.Model;
    using MineSched.Model.Validation;
    using MineSched.Reflection;
    using MineSched.Util;

    /// <include file='..\..\Help\HelpFile.xml' path='//member[@name="T:MineSched.UI.Production.ScheduleSetup.Detail.LocationEditor"]'/>
    public partial class LocationEditor : ScenarioAwareControl
    {
        /// <summary>
        /// Starts empty; keys are matched by their own equality, so any object can map to a Color.
        /// </summary>
        private static Dictionary<Object, Color> defaultColor = new Dictionary<Object, Color>();
        /// <summary>
        /// Starts as String.Empty rather than null.
        /// </summary>
        private static String PrevFirstConstraint = String.Empty;
    }
}
