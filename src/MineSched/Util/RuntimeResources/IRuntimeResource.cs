using System;

namespace MineSched.Util.RuntimeResources
{
    /// <summary>
    /// A translatable resource of a control or message.
    /// </summary>
    public interface IRuntimeResource
    {
        IRuntimeResource Clone();
    }

    /// <summary>
    /// A resource that is a single text.
    /// </summary>
    public interface ITextResource
    {
        string Text { get; set; }
    }

    /// <summary>
    /// The editor a resource type offers for changing it at run time. RuntimeResourceForm shows it
    /// (a Control) and hands it the resource to edit.
    /// </summary>
    public interface IRuntimeResourceEditor : IDisposable
    {
        /// <summary>
        /// The resource shown; the editor writes the user's changes into it.
        /// </summary>
        RuntimeResource Resource { get; set; }
    }
}
