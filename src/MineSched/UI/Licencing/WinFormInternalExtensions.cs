/*
 * Exposes the non-public instance method OnPropertiesChanged of DevExpress PopupBaseEdit as an
 * extension method, reached through reflection. The MethodInfo is looked up on first use, then
 * cached in a static field and reused for every later call.
 */
using System;
using System.Reflection;
using DevExpress.XtraEditors;

namespace MineSched.UI.Licencing
{
    public static class WinFormInternalExtensions
    {
        private static MethodInfo popupBaseEditOnPropertiesChanged;

        public static MethodInfo PopupBaseEditOnPropertiesChanged
        {
            get
            {
                if (popupBaseEditOnPropertiesChanged == null)
                {
                    // Empty type and modifier arrays select the overload with no parameters. If no
                    // such method is found, GetMethod returns null and the Invoke call below
                    // throws a NullReferenceException.
                    popupBaseEditOnPropertiesChanged = typeof (PopupBaseEdit).GetMethod("OnPropertiesChanged",
                                                                                        BindingFlags.Instance |
                                                                                        BindingFlags.NonPublic, null,
                                                                                        new Type[0],
                                                                                        new ParameterModifier[0]);
                }
                return popupBaseEditOnPropertiesChanged;
            }
        }

        public static void InternalOnPropertiesChanged(this PopupBaseEdit popupBaseEdit)
        {
            // Any exception thrown inside OnPropertiesChanged reaches the caller wrapped in a
            // TargetInvocationException.
            PopupBaseEditOnPropertiesChanged.Invoke(popupBaseEdit, new object[0]);
        }
    }
}
