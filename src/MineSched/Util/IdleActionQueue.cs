using System;
using System.Windows.Forms;

namespace MineSched.Util
{
  /// <summary>
  /// The application-wide queue whose actions run when the UI thread next goes idle, or earlier
  /// through Flush.
  /// </summary>
  public static class IdleActionQueue
  {
    private static readonly NonDuplicatingPrioritisedActionQueue queue = new NonDuplicatingPrioritisedActionQueue();

    static IdleActionQueue()
    {
      // The first use is on the UI thread, whose idle event this is.
      Application.Idle += (sender, e) => Flush();
    }

    public static NonDuplicatingPrioritisedActionQueue Default
    {
      get { return queue; }
    }

    public static void Flush()
    {
      queue.ExecuteAll();
    }
  }
}
