/*
 * Makes a skinned button whose width can follow its text. When AutoSizeWidth is on, turning the
 * flag on, setting Text and every bounds change all take the width from the button's best size.
 * The height always stays as given.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace MineSched.UI.Core.DX
{
  /// <summary>
  /// A <see cref="SimpleButton"/> that can span the width of the text.
  /// </summary>
  public class AutoSizingSimpleButton : SimpleButton
  {
    bool autoSizeWidth;

    /// <summary>
    /// Whether the button spans the width of the text.
    /// </summary>
    [DefaultValue(false)]
    public bool AutoSizeWidth
    {
      get { return autoSizeWidth; }
      set
      {
        if (autoSizeWidth != value)
        {
          autoSizeWidth = value;
          UpdateAutoSize();
        }
      }
    }

    void UpdateAutoSize()
    {
      Size = CalcAutoSize();
    }

    Size CalcAutoSize()
    {
      Size size = Size;
      if (autoSizeWidth)
      {
        try
        {
          Size reqSize = CalcBestSize();
          // Pads the best width by 5 pixels but never goes below MinimumSize.Width. For example, a
          // best width of 60 with a minimum of 75 gives 75, and a best width of 80 gives 85.
          size = new Size(Math.Max(reqSize.Width + 5, MinimumSize.Width), Size.Height);
        }
        catch (Exception) { }
      }
      return size;
    }

    protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
    {
      Size autoSize = CalcAutoSize();
      // While auto-sizing, the caller's width is replaced by the computed one, so layout cannot
      // stretch or shrink the button. Location, height and the flags pass through unchanged.
      base.SetBoundsCore(x, y, autoSizeWidth ? autoSize.Width : width, height, specified);
    }

    public override string Text
    {
      get { return base.Text; }
      set
      {
        base.Text = value;
        // The width is recomputed after the base text is set, so it measures the new text.
        UpdateAutoSize();
      }
    }
  }
}
