/*
 * Reports what a point in a color picker hit: nothing, a color box or the more-colors entry, along
 * with the box that was hit.
 */
using MineSched.Util.Localization;


namespace MineSched.UI.Core.ColorPicking
{
  class ColorPickerHitInfo
  {
    [NonLocalised]
    public enum ItemType
    {
      Nothing,
      ColorBox,
      MoreColorsMenuItem,
    }
    public readonly ItemType Item;
    public readonly ColorItem ColorBox;
    /// <summary>
    /// Leaves ColorBox null, since there is no box to report.
    /// </summary>
    public ColorPickerHitInfo()
    {
      Item = ItemType.Nothing;
    }
    public ColorPickerHitInfo(ItemType itemType, ColorItem box)
    {
      Item = itemType;
      ColorBox = box;
    }
  }
}
