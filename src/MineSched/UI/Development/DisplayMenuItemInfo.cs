/*
 * Ties a menu bar item to one display option, with delegates that report whether the item is
 * enabled and that read or write that option's value.
 */
using System;
using DevExpress.XtraBars;
using MineSched.Model;

namespace MineSched.UI.Development
{
  public class DisplayMenuItemInfo
  {
    public DevExpress.XtraBars.BarItem MenuItem { get; set;}

    public DisplayOptions.Option DisplayOption { get; set; }

    public Func<bool> EnabledGetter { get; set; }

    public Action<DisplayOptions, bool> DisplayOptionSetter { get; set; }

    public Func<DisplayOptions, bool> DisplayOptionGetter { get; set; }
  }
}
