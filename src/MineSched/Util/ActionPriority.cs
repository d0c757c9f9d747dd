namespace MineSched.Util
{
  /// <summary>
  /// The order in which queued actions run: lower values first. The gaps leave room for values
  /// such as Low + 1.
  /// </summary>
  public enum ActionPriority
  {
    Highest = 0,
    High = 10,
    Normal = 20,
    Low = 30,
    Lower = 40,
  }
}
