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
    /// <summary>A control that editors name as their style controller (a layout control); its look is the
    /// stand-in's one look, so it hands nothing on.</summary>
    public interface IStyleController
    {
    }

    public class BaseControl : Control, ISupportLookAndFeel
    {
        private readonly UserLookAndFeel lookAndFeel;
        private BorderStyles borderStyle = BorderStyles.Default;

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

        public IStyleController StyleController { get; set; }

        protected int BorderWidth
        {
            get
            {
                BorderStyles style = BorderStyle;
                return style == BorderStyles.NoBorder ? 0 : style == BorderStyles.Simple || style == BorderStyles.Flat || style == BorderStyles.UltraFlat ? 1 : 2;
            }
        }

        public virtual Size CalcBestSize()
        {
            // The result comes from GetPreferredSize with no size constraint, so it is only what
            // each subclass's GetPreferredSize gives. DevExpress editors compute their best size
            // from their content.
            return GetPreferredSize(Size.Empty);
        }

        protected virtual void OnBorderStyleChanged()
        {
            PerformLayout();
            Invalidate();
        }

        protected virtual BaseAccessible CreateAccessibleInstance()
        {
            return new BaseAccessible(this);
        }

        protected void DrawBorder(Graphics g, Rectangle bounds)
        {
            switch (BorderStyle)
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
                lookAndFeel.Dispose();
            base.Dispose(disposing);
        }
    }
}
