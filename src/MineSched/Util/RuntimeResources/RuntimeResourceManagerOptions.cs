using MineSched.Util.Shared;

namespace MineSched.Util.RuntimeResources
{
    /// <summary>
    /// Zero is the default value of the enum, so an unset options value means no automatic loading
    /// and the load function must be called by hand.
    /// </summary>
    public enum RuntimeResourceManagerOptions
    {
        NoAutomaticLoading = 0 /// user must manually call the load function

    }
}
