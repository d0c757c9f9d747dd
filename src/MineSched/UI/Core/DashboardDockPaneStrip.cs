/*
 * Draws a docking pane's document tabs with the header images and text colors of a DevExpress
 * skin, and shows a tab's context menu on right-click. The strip owns a UserLookAndFeel that
 * chooses the skin. Style changes on it repaint the strip, and disposal unhooks the handler before
 * releasing it. Each tab draws its skinned background first, then its text, then its icon on top.
 * A factory creates one strip for each pane.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using WeifenLuo.WinFormsUI.Docking;

namespace MineSched.UI.Core
{
  using Graphics = System.Drawing.Graphics;
  class DashboardDockPaneStrip : VS2005DockPaneStrip, ISupportLookAndFeel
  {
    private UserLookAndFeel lookAndFeel;

    public DashboardDockPaneStrip(DockPane pane)
      : base(pane)
    {
      // The strip passes itself as owner, so the skin follows this control's look and feel.
      lookAndFeel = new UserLookAndFeel(this);
      lookAndFeel.StyleChanged += OnLookAndFeelChanged;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        lookAndFeel.StyleChanged -= OnLookAndFeelChanged;
        lookAndFeel.Dispose();
      }
      base.Dispose(disposing);
    }

    protected override void DrawTab_Document(Graphics g, TabVS2005 tab, Rectangle rect)
    {
      SkinElement skinA = TabSkins.GetSkin(lookAndFeel)[TabSkins.SkinTabHeader];

      SkinElementInfo skinInfo = new SkinElementInfo(skinA, rect);
      Color color;
      // The active tab takes the active text color and skin image 2, while other tabs take the
      // normal color and image 0.
      if (DockPane.ActiveContent == tab.Content)
      {
        color = skinA.Owner.Colors[TabSkinProperties.TabHeaderTextColorActive];
        skinInfo.ImageIndex = 2;
      }
      else
      {
        color = skinA.Owner.Colors[TabSkinProperties.TabHeaderTextColor];
        skinInfo.ImageIndex = 0;
      }

      bool hasImage = tab.Content.DockHandler.Icon != null;

      using (GraphicsCache cache = new GraphicsCache(g))
      {
        string text = tab.Content.DockHandler.TabText;
        ObjectPainter.DrawObject(cache, SkinElementPainter.Default, skinInfo);
        // Draw the text
        if (text != string.Empty)
        {
          Rectangle rectText = rect;
          if (hasImage)
          {
            // Moves the text start right by the tab height minus 6, which is the icon's width. For
            // a 24-pixel tab, that is 18 pixels.
            rectText.X += rectText.Height - 6;
            rectText.Width -= rectText.Height - 6;
          }
          StringFormat stringFormat = new StringFormat();
          stringFormat.Alignment = StringAlignment.Center;
          stringFormat.LineAlignment = StringAlignment.Center;
          stringFormat.Trimming = StringTrimming.EllipsisCharacter;
          stringFormat.FormatFlags = StringFormatFlags.NoWrap;

          try
          {
            cache.DrawString(text, Font, cache.GetSolidBrush(color), rectText, stringFormat);
          }
          finally
          {
            if (stringFormat != null)
              stringFormat.Dispose();
          }
        }

        if (hasImage)
        {
          Rectangle rectImage = rect;
          rectImage.X += 3;
          rectImage.Y += 3;
          rectImage.Height -= 6;
          // Makes the icon a square inset 3 pixels from the tab's top-left corner. A 24-pixel-high
          // tab gets an 18 by 18 icon.
          rectImage.Width = rectImage.Height;
          g.DrawIcon(tab.Content.DockHandler.Icon, rectImage);
        }
      }
    }

    protected override GraphicsPath GetTabOutline_Document(DockPaneStripBase.Tab tab, bool rtlTransform, bool toScreen, bool full)
    {
      // The same inherited path is refilled and returned on every call, so it is cleared first to
      // drop the previous tab's outline.
      GraphicsPath.Reset();

      // The outline is the plain tab rectangle, mirrored for right-to-left layout first and then
      // converted to screen coordinates if asked.
      Rectangle rect = GetTabRectangle(Tabs.IndexOf(tab));
      if (rtlTransform)
      {
        rect = DrawHelper.RtlTransform(this, rect);
      }
      if (toScreen)
      {
        rect = RectangleToScreen(rect);
      }
      GraphicsPath.AddRectangle(rect);

      return GraphicsPath;
    }

    bool ISupportLookAndFeel.IgnoreChildren
    {
      get { return false; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public UserLookAndFeel LookAndFeel
    {
      get { return lookAndFeel; }
    }

    void OnLookAndFeelChanged(object sender, System.EventArgs e)
    {
      Invalidate();
    }

    protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
    {
      base.OnMouseClick(e);
      // Get the tab that hit
      int hitTest = HitTest(e.Location);

      // A negative index means no tab is under the pointer.
      if (hitTest >= 0)
      {
        // if MouseButtons.Right show the form control context menu
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
          // The menu belongs to the content's first child control, and the click point is
          // converted from strip coordinates through the screen into that control's coordinates.
          if (Tabs[hitTest].Content is DockContent)
          {
            DockContent content = (DockContent)Tabs[hitTest].Content;
            if (content.Controls.Count > 0)
            {
              Control control = content.Controls[0];
              if (control.ContextMenuStrip != null)
              {
                Point location = PointToScreen(e.Location);
                Point pt = control.PointToClient(location);
                control.ContextMenuStrip.Show(control, pt);
              }
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Plugged into the docking panel's extender so that each pane gets a DashboardDockPaneStrip.
  /// </summary>
  class DashboardDockPaneStripFactory : DockPanelExtender.IDockPaneStripFactory
  {
    #region IDockPaneStripFactory Members

    public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
    {
      return new DashboardDockPaneStrip(pane);
    }

    #endregion
  }
}
