/*
 * Enumerates four text keys for a colour picker: three headings and one menu item.
 */
using MineSched.Util.Localization;

namespace MineSched.UI.Core.ColorPicking
{
    public enum ColorPickerText
    {
        ThemeColorsHeading,
        StandardColorsHeading,
        RecentColorsHeading,
        MoreColorsMenuItem
    }
}
