/*
 * Stands for a block whose ID has no specific decoder, keeping only that ID.
 */
namespace MineSched.Util.Shared.Geometry.SharedMem
{
    internal class UnknownBlock : IBlock
    {
        private int _ID;

        public UnknownBlock(int id)
        {
            _ID = id;
        }

        #region IBlock Members

        public int ID
        {
            get { return _ID; }
        }

        #endregion
    }
}
