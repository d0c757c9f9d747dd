/*
 * Records a length of development on a heading at a point in time. Values come from the public
 * constructor; the internal one leaves Heading null, When at DateTime.MinValue and Length at zero.
 */
#region Namespace Imports
using System;
using MineSched.Results.Types.LocationTypes;

#endregion

namespace MineSched.Results.Types.DevelopmentTypes
{
    [Serializable]
    public class DevelopmentDetail
    {
        public DevelopmentLocation Heading
        {
            get;
            internal set;
        }
        public DateTime When
        {
            get;
            internal set;
        }
        public Double Length
        {
            get;
            internal set;
        }

        internal DevelopmentDetail()
        {

        }

        public DevelopmentDetail(
            DevelopmentLocation heading,
            DateTime when,
            Double length)
        {
            Heading = heading;
            When = when;
            Length = length;
        }
    }
}
