using System.Threading;

namespace MineSched.Util
{
  /// <summary>
  /// Lets one thread wait until others have counted down a fixed number of times.
  /// </summary>
  public class CountDownLatch
  {
    private readonly object sync = new object();
    private int remaining;

    public CountDownLatch(int count)
    {
      remaining = count;
    }

    public void CountDown()
    {
      lock (sync)
      {
        if (remaining > 0 && --remaining == 0)
        {
          Monitor.PulseAll(sync);
        }
      }
    }

    /// <summary>
    /// Blocks until the count has reached zero.
    /// </summary>
    public void Await()
    {
      lock (sync)
      {
        while (remaining > 0)
        {
          Monitor.Wait(sync);
        }
      }
    }
  }
}
