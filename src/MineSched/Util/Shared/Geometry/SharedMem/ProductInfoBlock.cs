/*
 * Holds the product name, the three version numbers and the server port read from a product info
 * block in shared memory.
 */
namespace MineSched.Util.Shared.Geometry.SharedMem
{
    public class ProductInfoBlock : IBlock
    {
        public ProductInfoBlock() { }

        public string ProductName { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int MaintenanceVersion { get; set; }
        public int ServerPort { get; set; }

        #region IBlock Members

        public int ID { get; set; }

        #endregion
    }
}
