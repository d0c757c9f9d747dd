/*
 * Formats localized strings chosen either by a lambda such as () => Resources.SomeKey or by a
 * resource class and property name. Both paths find the static ResourceManager property on the
 * class declaring the member, cached per type. Both end in the private Format, which prefers a
 * text from the runtime GLOBAL container for the current UI culture, then the ResourceManager's
 * string, then the key itself, before applying string.Format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.Reflection;
using MineSched.Util.RuntimeResources;
using System.Threading;

namespace MineSched.Util.Localization
{
    public static class Localizer
    {
        /// <summary>
        /// Read and filled under its own lock, as Format may run on several threads at once.
        /// </summary>
        private static Dictionary<Type, ResourceManager> resourceManagers = new Dictionary<Type, ResourceManager>();
        private static object resourceManagersLock = new object();

        public static string Format (Expression<Func<string>> e, params object[] args)
        {
            return Format (RuntimeResourceManager.Default, e, args);
        }

        /// <summary>
        /// Any expression that is not a plain member access gives an empty string.
        /// </summary>
        public static string Format (RuntimeResourceManager rrm, Expression<Func<string>> e, params object[] args)
        {
            ResourceManager mgr;
            string name;
            if (GetResourceFromExpression (e, out mgr, out name))
            {
                // A member of no resource class (a variable's, a message property) names no
                // resource: its value is the text.
                if (mgr == null)
                    return string.Format (e.Compile () () ?? string.Empty, args);
                return Format (rrm, mgr, name, args);
            }
            return string.Empty;
        }

        public static string Format (Type resourcesType, string propertyName, params object[] args)
        {
            return Format (RuntimeResourceManager.Default, resourcesType, propertyName, args);
        }

        /// <summary>
        /// propertyName is both looked up on resourcesType and used as the resource key.
        /// </summary>
        public static string Format (RuntimeResourceManager rrm, Type resourcesType, string propertyName, params object[] args)
        {
            ResourceManager mgr;
            if (GetResourceFromNamedProperty (resourcesType, propertyName, out mgr))
            {
                return Format (rrm, mgr, propertyName, args);
            }
            return string.Empty;
        }

        public static bool GetResourceFromExpression (Expression<Func<string>> expr, out ResourceManager rm, out string name)
        {
            if (expr.Body.NodeType == ExpressionType.MemberAccess)
            {
                MemberInfo member = ((MemberExpression)expr.Body).Member;
                if (member != null)
                {
                    rm = GetManager (member.DeclaringType);
                    name = member.Name;
                    return true;
                }
            }
            rm = null;
            name = null;
            return false;
        }

        /// <summary>
        /// Only non-public static members are found, so a public property gives false. When a
        /// member is found, the result is true even if its class has no ResourceManager property,
        /// which leaves rm null.
        /// </summary>
        public static bool GetResourceFromNamedProperty (Type resourcesType, string propertyName, out ResourceManager rm)
        {
            MemberInfo member = resourcesType.GetMember (propertyName, BindingFlags.NonPublic | BindingFlags.Static).FirstOrDefault ();
            if (member != null)
            {
                rm = GetManager(member.DeclaringType);
                return true;
            }
            rm = null;
            return false;
        }

        /// <summary>
        /// An empty runtime text counts as absent here, so the compiled string is used instead.
        /// Every result goes through string.Format, so literal braces must be doubled even when no
        /// arguments are passed.
        /// </summary>
        private static string Format (RuntimeResourceManager rrm, ResourceManager rm, string name, params object[] args)
        {
            string localizedFormat = null;
            if (rrm != null)
            {
                ITextResource runtimeResource = rrm.GetResource(RuntimeResourcesContainer.GLOBAL, name, "label", Thread.CurrentThread.CurrentUICulture) as ITextResource;
                localizedFormat = (runtimeResource != null) ? runtimeResource.Text : null;
            }
            if (string.IsNullOrEmpty (localizedFormat) && rm != null)
            {
                localizedFormat = rm.GetString (name);
            }
            return string.Format (localizedFormat ?? name ?? "UNEXPECTED RESOURCE", args);
        }

        /// <summary>
        /// Reads the static ResourceManager property of t, public or not. Only found managers are
        /// cached, so a type without the property is reflected again on every call. A null type
        /// gives null.
        /// </summary>
        private static ResourceManager GetManager (Type t)
        {
            if (t == null)
            {
                return null;
            }
            ResourceManager mgr;
            lock (resourceManagersLock)
            {
                if (!resourceManagers.TryGetValue (t, out mgr))
                {
                    PropertyInfo prop = t.GetProperty ("ResourceManager", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                    if (prop != null)
                    {
                        mgr = prop.GetValue (null, null) as ResourceManager;
                        resourceManagers[t] = mgr;
                    }
                    else
                    {
                        mgr = null;
                    }
                }
            }
            return mgr;
        }
    }
}
