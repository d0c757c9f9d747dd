/*
 * Holds the view state of a canvas: a focus point, an optional zoom percentage and three display
 * modes. The constructor sets each of the three modes to Always.
 */
using System;
using MineSched.Util.Localization;

namespace MineSched.Model
{
    [Serializable]
    public class CanvasSettings
    {
        [NonLocalised]
        public enum SettingValues
        {
            Always,
            Selected,
            Hide,
            OverridesSystem,
        }

        public Double FocusX;
        public Double FocusY;
        /// <summary>
        /// Nullable, and the constructor leaves it null, so a null value means no zoom has been
        /// stored. Both focus coordinates start at zero.
        /// </summary>
        public Double? ZoomPercent;
        public SettingValues ShowMaterialMovement;
        public SettingValues ShowDefaultCollections;
        public SettingValues ShowPrecedences;

        public CanvasSettings()
        {
            // Simple defaults
            ShowMaterialMovement = SettingValues.Always;
            ShowDefaultCollections = SettingValues.Always;
            ShowPrecedences = SettingValues.Always;
        }
    }
}
