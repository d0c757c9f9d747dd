/*
 * Assembly-level attribute holding a branch name, which ProductInfo combines with the build type
 * in Interim version suffixes.
 */
using System;
namespace MineSched.Reflection
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class SourceCodeBranchAttribute : Attribute
    {
        public SourceCodeBranchAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
