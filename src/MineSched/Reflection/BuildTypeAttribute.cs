/*
 * Assembly-level attribute holding a build-type string, which ProductInfo uses in Interim version
 * suffixes.
 */
using System;
namespace MineSched.Reflection
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class BuildTypeAttribute : Attribute
    {
        public BuildTypeAttribute(string type)
        {
            this.Type = type;
        }

        public string Type { get; private set; }
    }
}
