namespace MineSched.Util
{
    /// <summary>
    /// What a LogBlock writes: its name when opened, and with timing its duration when closed.
    /// </summary>
    public enum LogBlockType
    {
        Full,
        WithTiming,
        WithoutTiming,
    }
}
