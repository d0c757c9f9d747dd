/*
 * Serializable settings for showing a stockpile as an object. They cover a display shape, a DTM
 * file reference, an object volume, X/Y/Z offsets and a rescale factor. Each property reads and
 * writes its own backing field directly and raises no change notification.
 */
using System;

namespace MineSched.Model
{
    [Serializable]
    public class StockpileAnimationOptions : OptionalEntity
    {
        /// <summary>
        /// Defaults: Cone shape, rescale factor 1 instead of the decimal default of 0, and Active
        /// set to true. Volume and offsets stay at 0.
        /// </summary>
        public StockpileAnimationOptions()
        {
            Type = StockpileDisplayType.Cone;

            ObjectRescaleFactor = 1;
            Active = true;
        }

        public StockpileDisplayType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private StockpileDisplayType _Type;

        public FileReference DTMFileName
        {
            get { return _DTMFileName; }
            set { _DTMFileName = value; }
        }
        private FileReference _DTMFileName;

        public decimal ObjectVolume
        {
            get { return _ObjectVolume; }
            set { _ObjectVolume = value; }
        }
        private decimal _ObjectVolume;

        public decimal ObjectOffsetY
        {
            get { return _ObjectOffsetY; }
            set { _ObjectOffsetY = value; }
        }
        private decimal _ObjectOffsetY;

        public decimal ObjectOffsetX
        {
            get { return _ObjectOffsetX; }
            set { _ObjectOffsetX = value; }
        }
        private decimal _ObjectOffsetX;

        public decimal ObjectOffsetZ
        {
            get { return _ObjectOffsetZ; }
            set { _ObjectOffsetZ = value; }
        }

        private decimal _ObjectOffsetZ;

        public decimal ObjectRescaleFactor
        {
            get { return _ObjectRescaleFactor; }
            set { _ObjectRescaleFactor = value; }
        }
        private decimal _ObjectRescaleFactor;

        #region Nested Types

        /// <summary>
        /// Shapes available for Type; Cone is the value the constructor sets.
        /// </summary>
        public enum StockpileDisplayType
        {
            Cone,
            FlatCone,
            UserDTM,
        }

        #endregion
    }
}
