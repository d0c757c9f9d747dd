// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors): the base of the suite's own controls
// (editors, labels, buttons), with border style, look and feel, tool tips and a style controller.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Accessibility;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>Hands shared appearance settings to the controls that name it (a layout control).</summary>
    public interface IStyleController
    {
        BorderStyles BorderStyle { get; }

        event EventHandler PropertiesChanged;
    }

    public class BaseControl : Control, ISupportLookAndFeel
    {
        private readonly UserLookAndFeel lookAndFeel;
        private BorderStyles borderStyle = BorderStyles.Default;
        private IStyleController styleController;

        public BaseControl()
        {
            lookAndFeel = new UserLookAndFeel(this);
            lookAndFeel.StyleChanged += (s, e) => Invalidate();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public virtual BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                OnBorderStyleChanged();
            }
        }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        bool ISupportLookAndFeel.IgnoreChildren { get { return false; } }

        public SuperToolTip SuperTip { get; set; }

        public string ToolTip { get; set; }

        public ToolTipController ToolTipController { get; set; }

        public virtual IStyleController StyleController
        {
            get { return styleController; }
            set
            {
                if (styleController != null)
                    styleController.PropertiesChanged -= OnStyleControllerChanged;
                styleController = value;
                if (styleController != null)
                    styleController.PropertiesChanged += OnStyleControllerChanged;
                OnStyleControllerChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The border actually drawn: a style controller's when this control keeps the default.</summary>
        protected BorderStyles ActiveBorderStyle
        {
            get
            {
                if (borderStyle == BorderStyles.Default && styleController != null)
                    return styleController.BorderStyle;
                return borderStyle;
            }
        }

        protected int BorderWidth
        {
            get { return ActiveBorderStyle == BorderStyles.NoBorder ? 0 : ActiveBorderStyle == BorderStyles.Simple || ActiveBorderStyle == BorderStyles.Flat || ActiveBorderStyle == BorderStyles.UltraFlat ? 1 : 2; }
        }

        public virtual Size CalcBestSize()
        {
            return GetPreferredSize(Size.Empty);
        }

        protected virtual void OnBorderStyleChanged()
        {
            PerformLayout();
            Invalidate();
        }

        protected virtual void OnStyleControllerChanged(object sender, EventArgs e)
        {
            OnBorderStyleChanged();
        }

        protected virtual BaseAccessible CreateAccessibleInstance()
        {
            return new BaseAccessible(this);
        }

        protected void DrawBorder(Graphics g, Rectangle bounds)
        {
            switch (ActiveBorderStyle)
            {
                case BorderStyles.NoBorder:
                    break;
                case BorderStyles.Simple:
                case BorderStyles.Flat:
                case BorderStyles.UltraFlat:
                    ControlPaint.DrawBorder(g, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                    break;
                default:
                    ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Sunken);
                    break;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            (ToolTipController ?? ToolTipController.DefaultController).StartHover(this, e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            (ToolTipController ?? ToolTipController.DefaultController).HideHint();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                StyleController = null;
                lookAndFeel.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
