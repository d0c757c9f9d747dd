using System;

namespace MineSched.Model.Results.Material
{
    /// <summary>
    /// The material of one class at one location in one period.
    /// </summary>
    [Serializable]
    public class MaterialByPeriodClassLocation : MaterialByPeriod
    {
        public string MaterialClass { get; set; }

        public string Location { get; set; }
    }
}
