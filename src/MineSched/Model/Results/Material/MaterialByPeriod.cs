using System;

namespace MineSched.Model.Results.Material
{
    /// <summary>
    /// The material of one period (1-based; 0 where the period does not matter), which can
    /// gather the material of other periods, locations or blocks.
    /// </summary>
    [Serializable]
    public class MaterialByPeriod : MaterialContainer
    {
        public MaterialByPeriod()
        {
        }

        public MaterialByPeriod(MaterialByPeriod src) : base(src)
        {
            Period = src.Period;
        }

        public int Period { get; set; }

        /// <summary>
        /// Adds the mass, volume and length of another container to this one and averages their
        /// grades by weight; the period stays this one's.
        /// </summary>
        public void CumulateFrom(MaterialContainer other)
        {
            AddFrom(other, true);
        }

        /// <summary>
        /// Adds only the mass, volume and length of another container, so that material whose
        /// grades are not reported adds tonnage without diluting the grades.
        /// </summary>
        public void CumulateFromNoGrades(MaterialContainer other)
        {
            AddFrom(other, false);
        }
    }
}
