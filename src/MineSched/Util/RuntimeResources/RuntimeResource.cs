/*
 * Abstract base for resource kinds that can be compared, cloned, copied and read from or written
 * to XML. Concrete subclasses are found by reflection through RuntimeResourceAttribute, whose Name
 * serves as the FriendlyName and as the XML element name used when saving and loading.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace MineSched.Util.RuntimeResources
{
    public abstract class RuntimeResource : IRuntimeResource
    {
        public static IEnumerable<Type> RuntimeResourceTypes
        {
            // Recomputed by reflection on every access, so callers that need the list repeatedly
            // should enumerate it once.
            get { return ClassHelper.FindClassesWithAttribute((System.AppDomain.CurrentDomain), ("MineSched"), typeof(RuntimeResourceAttribute)); }
        }

        public string FriendlyName { get { return RuntimeResource.GetFriendlyName(this.GetType()); } }

        public static string GetFriendlyName(Type type)
        {
            var attr = ClassHelper.GetCustomAttribute<RuntimeResourceAttribute>(type);
            if (attr!=null)
            {
                return attr.Name;
            }
            else
            {
                // A subclass without the attribute cannot be saved, because FriendlyName supplies
                // the name of its XML element.
                throw new InvalidOperationException("RuntimeResource needs a FriendlyNameAttribute");
            }
        }

        public abstract override bool Equals(object obj);
        public abstract override int GetHashCode();

        public abstract void ReadFromXML(XElement elem);
        public abstract void WriteToXML(XElement elem);
        public abstract RuntimeResource Clone();
        public abstract void CopyFrom(RuntimeResource source);

        public virtual void Apply(object container, string targetName) { }
        public virtual void Extract(object container, string targetName) { }

        public virtual IRuntimeResourceEditor GetEditor() { return null; }

        IRuntimeResource IRuntimeResource.Clone()
        {
            return Clone();
        }
  }
}
