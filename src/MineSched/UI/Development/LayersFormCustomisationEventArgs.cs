using System;

namespace MineSched.UI.Development
{
    /// <summary>
    /// Lets a section choose which groups of options the canvas's layers form shows. Handlers
    /// start from the form's own defaults.
    /// </summary>
    public class LayersFormCustomisationEventArgs : EventArgs
    {
        public LayersFormCustomisationEventArgs(bool showDesignOptions, bool showDTMOptions)
        {
            ShowDesignOptions = showDesignOptions;
            ShowDTMOptions = showDTMOptions;
        }

        public bool ShowDesignOptions { get; set; }

        public bool ShowDTMOptions { get; set; }
    }
}
