using System;

namespace MineSched.UI
{
    /// <summary>
    /// Marks a control as the editor of objects of SourceType. DynamicControlSwitcher finds the
    /// marked controls and shows the one whose SourceType the current object is assignable to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class DetailEditorAttribute : Attribute
    {
        public Type SourceType { get; set; }
    }
}
