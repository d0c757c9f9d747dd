namespace MineSched.Model.Activities
{
    /// <summary>
    /// A resource that carries out ancillary activities (drill rig, charge-up crew...).
    /// </summary>
    public class ActivityResource : Resource
    {
        public ActivityResource()
        {
            Active = true;
        }
    }
}
