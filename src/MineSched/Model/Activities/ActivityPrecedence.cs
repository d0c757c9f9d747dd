namespace MineSched.Model.Activities
{
    /// <summary>
    /// An arrow of the activities canvas: the successor activity may start at a location only
    /// after the predecessor activity there.
    /// </summary>
    public class ActivityPrecedence
    {
        public Activity Predecessor { get; set; }

        public Activity Successor { get; set; }
    }
}
