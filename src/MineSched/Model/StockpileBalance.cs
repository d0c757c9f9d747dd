using System;
using System.Xml.Serialization;

namespace MineSched.Model
{
    /// <summary>
    /// Defines the balance for stockpile's for an <see cref="MineSched.Model.MaterialQuality"/>.
    /// </summary>
    [Serializable]
    public class StockpileBalance : ICloneable
    {
        public string MaterialClass { get; set; }
        public string MaterialQuality { get; set; }
        public decimal Value { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
