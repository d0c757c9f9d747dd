/*
 * Settings for writing period values into a block model attribute. The constructor defaults to all
 * locations, the attribute name "minesched_period" and clearing the attribute enabled.
 */
using System;
using System.Xml.Serialization;

namespace MineSched.Model
{
    [Serializable]
    public class BlockModelUpdatesSettings
    {
        private ItemFilter _LocationsWildcard;
        public static string DefaultAttributeName { get { return "minesched_period"; } }
        public BlockModelUpdatesSettings()
        {
            LocationsWildcard = FilterHelper.All;
            BlockModelAttributeName = DefaultAttributeName;
            ClearAttribute = true;
        }

        public ItemFilter LocationsWildcard
        {
            get
            {
                // A filter explicitly set to null reads back as Nothing, not All, so clearing the
                // filter selects no locations.
                return _LocationsWildcard ?? FilterHelper.Nothing;
            }
            set
            {
                _LocationsWildcard = value;
            }
        }

        public string BlockModelAttributeName
        {
            get;
            set;
        }

        public bool ClearAttribute
        {
            get;
            set;
        }
    }
}
