/*
 * Defines a stockpile as a location, adding starting balances and animation options to the shared
 * location definition. A new stockpile starts with UseStartingBalances set to None, an empty CSV
 * file reference, an empty balance list and a fixed orange image colour. The CSV reference and the
 * balance-mode setters raise property-change notifications. The balance list has no setter, so
 * callers edit it in place.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;

namespace MineSched.Model
{
    [Serializable]
    public class StockpileDefinition : BaseLocationDefinition
    {
        #region Stockpile

        public StockpileDefinition()
            : base()
        {
            _UseStartingBalances = StartingBalanceEnum.None;
            _StartingBalancesCSV = FileReference.Empty;
            _StartingBalances = new FixedBindingList<StockpileBalance>();
            this.ImageColor = Color.FromArgb(225, 150, 39);
        }

        /// <summary>
        /// Always reports active and ignores assignments, so a stockpile cannot be switched off
        /// through this property.
        /// </summary>
        public override bool Active { get { return true; } set { } }

        public FixedBindingList<StockpileBalance> StartingBalances
        {
            get { return _StartingBalances; }
        }
        private FixedBindingList<StockpileBalance> _StartingBalances;

        public FileReference StartingBalancesCSV
        {
            get { return _StartingBalancesCSV; }
            set { _StartingBalancesCSV = value; FirePropertyChanged("StartingBalancesCSV"); }
        }
        private FileReference _StartingBalancesCSV;

        public StartingBalanceEnum UseStartingBalances
        {
            get { return _UseStartingBalances; }
            set
            {
                _UseStartingBalances = value;
                FirePropertyChanged("UseStartingBalances");
            }
        }
        private StartingBalanceEnum _UseStartingBalances;

        private StockpileAnimationOptions _AnimationOptions;
        public StockpileAnimationOptions AnimationOptions
        {
            get
            {
                // Created on first read, so a definition that was loaded or built without options
                // still returns a default set. With no setter, changes are made on the returned
                // object.
                if (_AnimationOptions == null) { _AnimationOptions = new StockpileAnimationOptions(); }
                return _AnimationOptions;
            }
        }
        public override string ToString()
        {
            return string.Format("Stockpile: {0}", Name);
        }
        #endregion
        /// <summary>
        /// Values held by UseStartingBalances; None is the constructor default.
        /// </summary>
        public enum StartingBalanceEnum
        {
            None,
            CSV,
            Table,
        }


    }
}
