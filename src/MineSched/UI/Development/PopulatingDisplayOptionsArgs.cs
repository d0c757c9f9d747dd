/*
 * Event arguments that record, for each display option, whether it is available and whether it is
 * automatic, so handlers can read and change both flags per option.
 */
using System;
using System.Collections.Generic;
using MineSched.Model;

namespace MineSched.UI.Development
{
    public class PopulatingDisplayOptionsArgs : EventArgs
    {
        private Dictionary<DisplayOptions.Option, DisplayOptionData> optionsMap;

        public PopulatingDisplayOptionsArgs()
        {
            optionsMap = new Dictionary<DisplayOptions.Option, DisplayOptionData>();
            // Seeding every option with both flags false means lookups never miss; an option
            // outside AllDisplayOptions throws KeyNotFoundException from the getters and setters.
            foreach (DisplayOptions.Option o in DisplayOptions.AllDisplayOptions)
            {
                optionsMap[o] = new DisplayOptionData() { Available = false, Auto = false };
            }
        }

        public bool IsAvailable(DisplayOptions.Option option)
        {
            return optionsMap[option].Available;
        }

        public bool IsAuto(DisplayOptions.Option option)
        {
            return optionsMap[option].Auto;
        }

        public void SetAvailable(DisplayOptions.Option option, bool value)
        {
            // Setters change the stored entry in place, so no dictionary write is needed.
            optionsMap[option].Available = value;
        }

        public void SetAuto(DisplayOptions.Option option, bool value)
        {
            optionsMap[option].Auto = value;
        }

        private class DisplayOptionData
        {
            public bool Available { get; set; }
            public bool Auto { get; set; }
        }
    }
}
