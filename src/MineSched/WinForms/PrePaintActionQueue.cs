using MineSched.Util;

namespace MineSched.WinForms
{
    /// <summary>
    /// Actions run, in priority order and each only once however often it was added, just before
    /// a control next paints (on its PrePaint event).
    /// </summary>
    public class PrePaintActionQueue : NonDuplicatingPrioritisedActionQueue
    {
        public PrePaintActionQueue(IPaintedControl control)
        {
            control.PrePaint += (sender, e) => ExecuteAll();
        }
    }
}
