/*
 * Mining method with elevation that adds public StringFilename and StringIDRange fields, null
 * until assigned.
 */
using System;

namespace MineSched.Results.Types.MiningMethodTypes
{
    [Serializable]
    public class BenchPolygonsMiningMethod : MiningMethodWithElevation
    {
        public string StringFilename;
        public string StringIDRange;

        public BenchPolygonsMiningMethod()
        {
        }
    }
}
