/*
 * A serializable subclass of MaterialByPeriod that adds no members. Its copy constructor defers to
 * the base.
 */
using MineSched.Model.Results.Material;
namespace MineSched.Model
{
    [System.Serializable]
    public class SummaryData : MaterialByPeriod
    {
        public SummaryData()
        {
        }
        public SummaryData(SummaryData src) : base(src)
        {
        }
    }
}
