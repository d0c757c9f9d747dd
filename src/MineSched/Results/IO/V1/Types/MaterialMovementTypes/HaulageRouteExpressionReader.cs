/*
 * Fills a HaulageRouteExpression from one string read by ReadStringWithNullFlag. The expression
 * text is stored as read, with no parsing here.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.MaterialMovementTypes;

namespace MineSched.Results.IO.V1.Types.MaterialMovementTypes
{
    internal class HaulageRouteExpressionReader
    {
        public void Read(HaulageRouteExpression item, BinaryReader dataReader, ValueReader reader)
        {
            item.Expression = dataReader.ReadStringWithNullFlag();
        }
    }
}
