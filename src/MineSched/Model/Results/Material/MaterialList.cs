using System.Collections.Generic;

namespace MineSched.Model.Results.Material
{
    /// <summary>
    /// Rows of material read from schedule results (e.g. by period, class and location).
    /// </summary>
    public class MaterialList<T> : List<T> where T : MaterialByPeriod
    {
    }
}
