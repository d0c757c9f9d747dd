/*
 * Serializable abstract base for named locations whose text form is just the name.
 */
namespace MineSched.Results.Types.LocationTypes
{
    [System.Serializable()]
    public abstract class Location
    {
        public string Name { get; internal set; } 

        protected Location(string name)
        {
            Name = name;
        }

        protected Location()
        {
        }

        /// <summary>
        /// Null if Name was never assigned.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
