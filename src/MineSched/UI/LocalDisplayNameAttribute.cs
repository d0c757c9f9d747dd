using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace MineSched.UI
{
    /// <summary>
    /// A display name read from a resource class (its static ResourceManager) under resourceKey, in
    /// the current UI culture. The given default name is shown when the key has no text.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class LocalDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly Type resourceType;
        private readonly string resourceKey;

        public LocalDisplayNameAttribute(string defaultName, Type resourceType, string resourceKey)
            : base(defaultName)
        {
            this.resourceType = resourceType;
            this.resourceKey = resourceKey;
        }

        public override string DisplayName
        {
            get
            {
                var property = resourceType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                var manager = property != null ? property.GetValue(null, null) as ResourceManager : null;
                string text = manager != null ? manager.GetString(resourceKey) : null;
                return string.IsNullOrEmpty(text) ? base.DisplayName : text;
            }
        }
    }
}
