/*
 * Holds a capacity limit for resources matched by a resource filter. Two further filters narrow it
 * to matching activities and production materials, and it carries a production unit. A new rule
 * starts active, with no resources, every activity and material, unit MASS and no capacity, so the
 * ResourcesWildcard and Capacity cell checks fail until both are filled in. Activities never reads
 * back as the Nothing instance. UserOrder is the nullable value for IHasUserOrder, and Clone gives
 * the copy its own clone of each of the three filters.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using MineSched.Util;
using MineSched.Util.Localization;
using DevExpress.XtraEditors.DXErrorProvider;

namespace MineSched.Model
{
    public class ResourceCapacityRule : HasDateOrEvent, IHasUserOrder, IDXDataErrorInfo, ICloneable
    {
        private ItemFilter _ResourcesWildcard;
        private ItemFilter activities;
        private Decimal? _Capacity;
        private String _ProductionUnit;
        private ItemFilter _ProductionMaterialsWildcard;

        public ResourceCapacityRule()
        {
            Active = true;
            ResourcesWildcard = FilterHelper.Nothing;
            Activities = FilterHelper.All;
            ProductionUnit = "MASS";
            ProductionMaterialsWildcard = FilterHelper.All;
            // Null stays until a value is entered; the Capacity cell check reports it as a missing
            // number.
            Capacity = null; // default capacity not given  
        }

        public ItemFilter ResourcesWildcard
        {
            get { return _ResourcesWildcard ?? FilterHelper.Nothing; }
            set { _ResourcesWildcard = value; }
        }


        //Sample filters: HAUL*, HAUL,*SHOVEL*,LDR SHVL

        [DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
        public ItemFilter Activities
        {
            get { return activities ?? FilterHelper.All; }
            // The setter compares by reference: assigning the FilterHelper.Nothing instance stores
            // All instead, while a separate filter object equal to Nothing is kept. Assigning null
            // stores null, which the getter then reads as All.
            set { activities = !ReferenceEquals(value, FilterHelper.Nothing) ? value : FilterHelper.All; }
        }


        public System.Nullable<decimal> Capacity
        {
            get { return _Capacity; }
            set { _Capacity = value; }
        }

        [DefaultValue("MASS")]
        public String ProductionUnit
        {
            get { return _ProductionUnit; }
            set { _ProductionUnit = value; }
        }

        [DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
        public ItemFilter ProductionMaterialsWildcard
        {
            get { return _ProductionMaterialsWildcard ?? FilterHelper.All; }
            set
            {
                _ProductionMaterialsWildcard = value;
            }
        }

        /// <summary>
        /// Nullable with no default; nothing in this class sets it.
        /// </summary>
        public System.Nullable<decimal> UserOrder { get; set; }

        #region Clone, GetError, GetPropertyError

        /// <summary>
        /// No row-level check; validation happens per cell below.
        /// </summary>
        public void GetError(ErrorInfo info) { }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // Reset first so a passing cell reports no error; only ResourcesWildcard, Capacity and
            // ProductionUnit are examined.
            info.ErrorType = ErrorType.None;

            if (propertyName == "ResourcesWildcard")
            {
                // Uses Equals rather than a reference test, so any filter equal to Nothing is
                // flagged, not only the shared instance.
                if (ResourcesWildcard.Equals(FilterHelper.Nothing))
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
            }
            else if ((propertyName == "Capacity"))
            {
                if (!Capacity.HasValue)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoNumericValue);
                }
            }
            else if ((propertyName == "ProductionUnit") && string.IsNullOrWhiteSpace(ProductionUnit))
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
            }
        }

        /// <summary>
        /// Activities is cloned along with the other filters.
        /// </summary>
        public Object Clone()
        {
            // The cloned Activities goes back through its setter, so if that clone were the
            // Nothing instance, All would be stored instead.
            var result = MemberwiseClone() as ResourceCapacityRule;
            result.ClearPropertyChanged();
            result.ResourcesWildcard = ResourcesWildcard.Clone() as ItemFilter;
            result.Activities = Activities.Clone() as ItemFilter;
            result.ProductionMaterialsWildcard = ProductionMaterialsWildcard.Clone() as ItemFilter;
            return result;
        }
        #endregion

    }

}
