/*
 * Assembly-level attribute holding a URL string, which ProductInfo copies into its CompanyURL
 * property.
 */
using System;
namespace MineSched.Reflection
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyCompanyUrlAttribute : Attribute
    {
        public AssemblyCompanyUrlAttribute(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }
}
