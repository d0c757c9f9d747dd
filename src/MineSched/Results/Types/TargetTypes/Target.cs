/*
 * Abstract base holding the period and priority shared by every target type. The setters are
 * internal, so outside this assembly both values are fixed once the object is built.
 */
namespace MineSched.Results.Types.TargetTypes
{
    [System.Serializable]
    public abstract class Target
    {
        public Period Period { get; internal set; }
        public double Priority { get; internal set; }
        protected Target(Period period, double priority)
        {
            this.Period = period;
            this.Priority = priority;
        }
        protected Target() { }
    }
}
