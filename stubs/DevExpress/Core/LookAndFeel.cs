// Stand-in for the DevExpress WinForms suite (DevExpress.LookAndFeel, DevExpress.Skins, DevExpress.UserSkins):
// look-and-feel settings that controls hold and pass on to their children; one plain system-coloured skin.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;

namespace DevExpress.LookAndFeel
{
    public interface ISupportLookAndFeel
    {
        bool IgnoreChildren { get; }

        UserLookAndFeel LookAndFeel { get; }
    }

    /// <summary>Skin name and style of one control; unless it opts out it follows its parent, and finally
    /// the application default.</summary>
    public class UserLookAndFeel : IDisposable
    {
        private static UserLookAndFeel defaultLookAndFeel;
        private string skinName = "DevExpress Style";
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;
        private bool useDefaultLookAndFeel = true;
        private bool useWindowsXPTheme;
        private UserLookAndFeel parentLookAndFeel;

        public UserLookAndFeel(object ownerControl)
        {
            OwnerControl = ownerControl;
            Painter = new BaseLookAndFeelPainters();
        }

        public static UserLookAndFeel Default
        {
            get { return defaultLookAndFeel ?? (defaultLookAndFeel = new UserLookAndFeel(null) { useDefaultLookAndFeel = false }); }
        }

        public event EventHandler StyleChanged;

        public object OwnerControl { get; private set; }

        public BaseLookAndFeelPainters Painter { get; private set; }

        public string SkinName { get { return skinName; } set { skinName = value; OnStyleChanged(); } }

        public LookAndFeelStyle Style { get { return style; } set { style = value; OnStyleChanged(); } }

        public bool UseDefaultLookAndFeel { get { return useDefaultLookAndFeel; } set { useDefaultLookAndFeel = value; OnStyleChanged(); } }

        public bool UseWindowsXPTheme { get { return useWindowsXPTheme; } set { useWindowsXPTheme = value; OnStyleChanged(); } }

        public UserLookAndFeel ParentLookAndFeel
        {
            get { return parentLookAndFeel; }
            set
            {
                if (parentLookAndFeel != null)
                    parentLookAndFeel.StyleChanged -= OnParentStyleChanged;
                parentLookAndFeel = value;
                if (parentLookAndFeel != null)
                    parentLookAndFeel.StyleChanged += OnParentStyleChanged;
                OnStyleChanged();
            }
        }

        /// <summary>The look and feel that is in force: this one, its parent's, or the default.</summary>
        public UserLookAndFeel ActiveLookAndFeel
        {
            get
            {
                if (!useDefaultLookAndFeel || this == defaultLookAndFeel)
                    return this;
                return parentLookAndFeel != null ? parentLookAndFeel.ActiveLookAndFeel : Default;
            }
        }

        public void Assign(UserLookAndFeel source)
        {
            skinName = source.skinName;
            style = source.style;
            useDefaultLookAndFeel = source.useDefaultLookAndFeel;
            useWindowsXPTheme = source.useWindowsXPTheme;
            OnStyleChanged();
        }

        private void OnParentStyleChanged(object sender, EventArgs e)
        {
            if (useDefaultLookAndFeel)
                OnStyleChanged();
        }

        protected virtual void OnStyleChanged()
        {
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            ParentLookAndFeel = null;
            StyleChanged = null;
        }
    }

    /// <summary>The component that sets the application's default look and feel.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }

        public DefaultLookAndFeel(IContainer container) : this()
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Skins
{
    public enum TabSkinProperties { TabHeaderTextColor, TabHeaderTextColorActive, TabHeaderTextColorHot, TabHeaderTextColorDisabled }

    /// <summary>Named colours of a skin.</summary>
    public class SkinColors
    {
        private readonly Dictionary<object, Color> colors = new Dictionary<object, Color>();

        public Color this[object name]
        {
            get
            {
                Color color;
                return colors.TryGetValue(name, out color) ? color : SystemColors.ControlText;
            }
            set { colors[name] = value; }
        }
    }

    public class Skin
    {
        private readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();

        public Skin(string name)
        {
            Name = name;
            Colors = new SkinColors();
        }

        public string Name { get; private set; }

        public SkinColors Colors { get; private set; }

        /// <summary>
        /// An element name not seen before is created and kept here, so this indexer never gives
        /// null, unlike the DevExpress skin, which gives null for an element it does not have.
        /// </summary>
        public SkinElement this[string elementName]
        {
            get
            {
                SkinElement element;
                if (!elements.TryGetValue(elementName, out element))
                    elements[elementName] = element = new SkinElement(this, elementName);
                return element;
            }
        }
    }

    public class SkinElement
    {
        public SkinElement(Skin owner, string name)
        {
            Owner = owner;
            ElementName = name;
        }

        public Skin Owner { get; private set; }

        public string ElementName { get; private set; }
    }

    public class SkinElementInfo : ObjectInfoArgs
    {
        public SkinElementInfo(SkinElement element, Rectangle bounds)
        {
            Element = element;
            Bounds = bounds;
        }

        public SkinElement Element { get; private set; }

        public int ImageIndex { get; set; }
    }

    /// <summary>Paints a skin element as a plain face; image index 2 (active) is drawn lighter.</summary>
    public class SkinElementPainter : ObjectPainter
    {
        private static readonly SkinElementPainter DefaultPainter = new SkinElementPainter();

        public static SkinElementPainter Default { get { return DefaultPainter; } }

        public override void DrawObject(ObjectInfoArgs e)
        {
            var info = e as SkinElementInfo;
            if (info == null || e.Graphics == null || e.Bounds.Width <= 0 || e.Bounds.Height <= 0)
                return;
            Color face = info.ImageIndex == 2 ? SystemColors.Window : SystemColors.Control;
            e.Graphics.FillRectangle(e.Cache.GetSolidBrush(face), e.Bounds);
            e.Graphics.DrawRectangle(e.Cache.GetPen(SystemColors.ControlDark), e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
        }
    }

    public static class TabSkins
    {
        public const string SkinTabHeader = "TabHeader";
        private static readonly Skin TabSkin = CreateSkin();

        /// <summary>
        /// The look and feel argument is ignored in this stub, so every caller gets the same plain
        /// tab skin; DevExpress returns the tab skin that matches the active skin of the look and
        /// feel given.
        /// </summary>
        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            return TabSkin;
        }

        private static Skin CreateSkin()
        {
            var skin = new Skin("Tab");
            skin.Colors[TabSkinProperties.TabHeaderTextColor] = SystemColors.ControlText;
            skin.Colors[TabSkinProperties.TabHeaderTextColorActive] = SystemColors.ControlText;
            skin.Colors[TabSkinProperties.TabHeaderTextColorHot] = SystemColors.HotTrack;
            skin.Colors[TabSkinProperties.TabHeaderTextColorDisabled] = SystemColors.GrayText;
            return skin;
        }
    }

    public static class SkinManager
    {
        public static bool AllowFormSkins { get; private set; }

        /// <summary>
        /// Here this only sets AllowFormSkins; in DevExpress the call also lets skinned forms paint
        /// their own title bars and borders.
        /// </summary>
        public static void EnableFormSkins()
        {
            AllowFormSkins = true;
        }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>Registers the extra skins; the stand-in has one plain skin, so there is nothing to add.</summary>
    public static class BonusSkins
    {
        public static bool Registered { get; private set; }

        public static void Register()
        {
            Registered = true;
        }
    }
}
