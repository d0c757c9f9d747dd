/*
 * Describes a decimal Factor tied to a Property name and applied under a material filter. The
 * constructor presets the filter to All and the factor to 1, matching the default attributes.
 * Clone is memberwise, so the copy and the original share one ItemFilter object.
 */
using System;
using System.ComponentModel;
using MineSched.Util;

namespace MineSched.Model
{
    public class ProcessFactor : ICloneable
    {
        private ItemFilter materialsWildcard;

        public ProcessFactor()
        {
            MaterialsWildcard = FilterHelper.All;
            Factor = 1;
        }

        [DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
        public ItemFilter MaterialsWildcard
        {
            get
            {
                // A null assignment reads back as All.
                return materialsWildcard ?? FilterHelper.All;
            }
            set
            {
                materialsWildcard = value;
            }
        }

        public string Property { get; set; }

        [DefaultValue(1)]
        public decimal Factor { get; set; }

        #region Clone

        public Object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
}
