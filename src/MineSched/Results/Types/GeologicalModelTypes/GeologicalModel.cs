/*
 * Serializable abstract base giving geological models a name, writable only inside the assembly.
 */
namespace MineSched.Results.Types.GeologicalModelTypes
{
    [System.Serializable()]
    public abstract class GeologicalModel
    {
        public string Name { get; internal set; } 

        protected GeologicalModel(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Leaves Name null until assigned internally.
        /// </summary>
        protected GeologicalModel()
        {
        }
    }
}
