/*
 * Marks a RuntimeResource subclass and supplies the name used as its FriendlyName and XML element
 * name.
 */
using System;

namespace MineSched.Util.RuntimeResources
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RuntimeResourceAttribute : Attribute
    {
        private string name;

        public RuntimeResourceAttribute(string name)
        {
            this.name = name;
        }

        public string Name { get { return name; } }
    }
}
