using System;

namespace MineSched.Model.Results.Material
{
    /// <summary>
    /// The material of one class mined in one period from one bench (its elevation as text) and
    /// group of a location by one resource.
    /// </summary>
    [Serializable]
    public class MaterialByPeriodClassLocationBenchGroupResource : MaterialByPeriodClassLocation
    {
        public string Bench { get; set; }

        public string Group { get; set; }

        public string Resource { get; set; }
    }
}
