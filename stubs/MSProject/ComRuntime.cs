// Stand-in for the two pieces of COM that MineSched.GanttChartConverter.MicrosoftProjectImpl reaches Microsoft Project through, which Mono does not
// have: the running object table (Marshal.GetActiveObject) and the class registry (Type.GetTypeFromCLSID).
// Microsoft Project is a host program that can't be had; its stand-in is the ProjectApplication class in
// this folder. This folder has no project file of its own: MineSched.csproj compiles it into the main
// assembly, because the stand-in implements the interop interfaces that Microsoft.Office.Interop.MSProject declares there.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace MSProjectStandIn
{
    public static class ComRuntime
    {
        private const int MK_E_UNAVAILABLE = unchecked((int)0x800401E3);
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        private static readonly Dictionary<string, object> runningObjects = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The running instance registered under the ProgID; a COMException when none runs.
        /// </summary>
        public static object GetActiveObject(string progID)
        {
            lock (runningObjects)
            {
                object instance;
                if (runningObjects.TryGetValue(progID, out instance))
                {
                    return instance;
                }
            }
            throw new COMException("Operation unavailable", MK_E_UNAVAILABLE);
        }

        /// <summary>
        /// The class registered under the CLSID: a class of this assembly carrying that Guid.
        /// </summary>
        public static Type GetTypeFromCLSID(Guid clsid)
        {
            var type = typeof(ComRuntime).Assembly.GetTypes().FirstOrDefault(t => t.IsClass && Attribute.IsDefined(t, typeof(GuidAttribute)) && t.GUID == clsid);
            if (type == null)
            {
                throw new COMException("Class not registered", REGDB_E_CLASSNOTREG);
            }
            return type;
        }

        /// <summary>
        /// Called by a started application, under the ProgID its class carries; the first one
        /// registered is the one handed out.
        /// </summary>
        public static void RegisterActiveObject(object instance)
        {
            string progID = ProgIdOf(instance);
            lock (runningObjects)
            {
                if (!runningObjects.ContainsKey(progID))
                {
                    runningObjects.Add(progID, instance);
                }
            }
        }

        public static void RevokeActiveObject(object instance)
        {
            string progID = ProgIdOf(instance);
            lock (runningObjects)
            {
                object registered;
                if (runningObjects.TryGetValue(progID, out registered) && ReferenceEquals(registered, instance))
                {
                    runningObjects.Remove(progID);
                }
            }
        }

        private static string ProgIdOf(object instance)
        {
            return ((ProgIdAttribute)Attribute.GetCustomAttribute(instance.GetType(), typeof(ProgIdAttribute))).Value;
        }
    }
}
