/*
 * Extends the DevExpress layout control with optional shrink-to-content sizing and with its own
 * scaling of item and control sizes. When ScaleControl receives a factor other than 1, it records
 * that factor, stores each layout item's current sizes in _Sizes once, and rescales the items with
 * their size constraints relaxed. The first paint runs the same scaling again and restores each
 * item's saved constraint. AutoSize is a plain flag here. Setting it, a dock change, a size change
 * after the handle exists, and a scroll bar appearing or disappearing each call FitToSmallest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraLayout;
using System.ComponentModel;
using System.Drawing;
using MineSched.Util;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace MineSched.UI.DX
{
    public class MineSchedLayoutControl : LayoutControl
    {
        /// <summary>
        /// Read-only view of one item's sizes as captured before scaling. DoScale always scales
        /// from these stored values and never from the current sizes. Running it twice with the
        /// same factor, as ScaleControl and the first paint do, therefore gives the same sizes
        /// instead of scaling twice.
        /// </summary>
        private interface IStoredSizes
        {
            SizeConstraintsType oldSizeConstraint { get; }
            Size oldItemMaxSize { get; }
            Size oldItemMinSize { get; }
            Size oldItemSize { get; }
            Size oldControlMaxSize { get; }
            Size oldControlMinSize { get; }
        }
        /// <summary>
        /// For items that host no control, the constraint and control size properties keep their
        /// defaults: the default constraint and Size.Empty.
        /// </summary>
        private class StoredSizes : IStoredSizes
        {
            public SizeConstraintsType oldSizeConstraint { get; set; }
            public Size oldItemMaxSize { get; set; }
            public Size oldItemMinSize { get; set; }
            public Size oldItemSize { get; set; }
            public Size oldControlMaxSize { get; set; }
            public Size oldControlMinSize { get; set; }
        }


        /// <summary>
        /// Backing field for the overridden AutoSize. The override never calls the base property,
        /// so the base auto-sizing is not used.
        /// </summary>
        private bool _AutoSize = false;
        /// <summary>
        /// Keyed by layout item. An entry is added once and is never updated or removed, so the
        /// sizes captured first stay the baseline for every later scaling.
        /// </summary>
        private Dictionary<object, IStoredSizes> _Sizes = new Dictionary<object, IStoredSizes>();
        /// <summary>
        /// The latest non-identity factor passed to ScaleControl. A later factor replaces it rather
        /// than multiplying with it. While it is (1,1), DoScale does nothing.
        /// </summary>
        private SizeF _ScaleFactor = new SizeF(1.0f, 1.0f);
        private bool _FirstPaint = true;

        public MineSchedLayoutControl()
        {
            AllowCustomizationMenu = false;

            // The scroll bars are reached through the ILayoutControl interface. When either one
            // appears or disappears, the fitted size must grow or shrink to make room for it.
            ILayoutControl layoutControl = this;
            layoutControl.Scroller.HScroll.VisibleChanged += new EventHandler(xtraTabPageLabels_VisibleChanged);
            layoutControl.Scroller.VScroll.VisibleChanged += new EventHandler(xtraTabPageLabels_VisibleChanged);
        }

        private void xtraTabPageLabels_VisibleChanged(object sender, EventArgs e)
        {
            if (AutoSize)
            {
                FitToSmallest();
            }
        }

        /// <summary>
        /// Returning false stops WinForms from scaling child controls on its own. Their sizes are
        /// rescaled from the captured values in DoScale instead.
        /// </summary>
        protected override bool ScaleChildren
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Makes AutoSize visible in the designer's property grid and has the designer serialize it
        /// unless it is false.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        [System.ComponentModel.Browsable(true)]
        public override bool AutoSize
        {
            get
            {
                return _AutoSize;
            }
            set
            {
                // Turning the flag off leaves the current size as it is. Only turning it on fits
                // the control at once.
                _AutoSize = value;
                if (AutoSize)
                {
                    FitToSmallest();
                }
            }
        }

        /// <summary>
        /// Does nothing when docked Fill. Otherwise it starts from Root.MinSize. For Top or Bottom
        /// docking it keeps the current width and adds the horizontal scroll bar height when that
        /// bar shows: a root minimum of 300x120, a width of 500 and a 17-pixel bar give 500x137.
        /// For Left or Right docking it keeps the height and adds the vertical bar width. With any
        /// other dock, both dimensions come from the root minimum.
        /// </summary>
        public void FitToSmallest()
        {
            if (this.Dock != DockStyle.Fill)
            {
                var scroll = ((ILayoutControl)this).Scroller;
                var newSize = this.Root.MinSize;
                if (this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom)
                {
                    var size = Size;
                    newSize.Width = size.Width;
                    if (scroll.HScroll.Visible)
                    {
                        newSize.Height += scroll.HScroll.Height;
                    }
                }
                else if (this.Dock == DockStyle.Left || this.Dock == DockStyle.Right)
                {
                    newSize.Height = Size.Height;
                    if (scroll.VScroll.Visible)
                    {
                        newSize.Width += scroll.VScroll.Width;
                    }
                }

                Size = newSize;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Scaling is repeated once per instance, on the first paint, with reapplyConstraint
            // true. This restores the saved size constraints and enlarges items that are too small
            // for their control.
            if (_FirstPaint)
            {
                _FirstPaint = false;
                ForceUpdate();
            }
            base.OnPaint(e);
        }

        void ForceUpdate()
        {
            DoScale(true);
        }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The handle check skips fitting while the control is still being created and laid out
            // for the first time.
            if (IsHandleCreated && AutoSize)
            {
                FitToSmallest();
            }
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            if (AutoSize)
            {
                FitToSmallest();
            }
        }

        /// <summary>
        /// Rounds each dimension up. For example, 75x23 scaled by 1.25 gives 93.75x28.75, which
        /// becomes 94x29. Zero stays zero, so an empty MaximumSize, meaning no limit, stays empty.
        /// </summary>
        private static Size Scale(Size size, SizeF factor)
        {
            return new Size((int)Math.Ceiling(size.Width * factor.Width), (int)Math.Ceiling(size.Height * factor.Height));
        }
        /// <summary>
        /// The base scaling runs first. An identity factor returns early and leaves _ScaleFactor
        /// and _Sizes untouched. Any other factor is stored, the sizes are captured, and scaling is
        /// applied without restoring the constraints, which stay Default until the first paint.
        /// </summary>
        protected override void ScaleControl(SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            using (MSLog.Block("{0}.{1}.ScaleControl({2},{3})", Parent.Name, Name, factor, specified))
            {

                base.ScaleControl(factor, specified);
                if (factor.Width == 1.0f && factor.Height == 1.0f)
                {
                    return;
                }

                _ScaleFactor = factor;

                CaptureSizes();

                DoScale(false);
            }
        }

        /// <summary>
        /// Only items not yet in _Sizes are captured. Items already captured keep their first
        /// values even if their sizes have changed since.
        /// </summary>
        public void CaptureSizes()
        {
            foreach (BaseLayoutItem layerItem in Items.OfType<BaseLayoutItem>())
            {
                var oldSize = new StoredSizes();
                oldSize.oldItemSize = layerItem.Size;
                oldSize.oldItemMaxSize = layerItem.MaxSize;
                oldSize.oldItemMinSize = layerItem.MinSize;

                if (!_Sizes.ContainsKey(layerItem))
                {
                    // The constraint and the control's minimum and maximum sizes are recorded only
                    // for items that host a control.
                    if (layerItem is LayoutControlItem && ((LayoutControlItem)layerItem).Control != null)
                    {
                        var item = (LayoutControlItem)layerItem;
                        if (item.Control != null)
                        {
                            oldSize.oldSizeConstraint = item.SizeConstraintsType;
                            oldSize.oldControlMaxSize = item.Control.MaximumSize;
                            oldSize.oldControlMinSize = item.Control.MinimumSize;
                        }
                    }
                    _Sizes.Add(layerItem, oldSize);
                }
            }
        }

        /// <summary>
        /// Rebuilds the current sizes of every layout item. For each item already captured, it
        /// opens an MSLog block titled with the parent, control and item names, plus the hosted
        /// control's name when there is one.
        /// </summary>
        private void ReportSizes()
        {
            foreach (BaseLayoutItem layerItem in Items.OfType<BaseLayoutItem>())
            {
                var oldSize = new StoredSizes();
                oldSize.oldItemSize = layerItem.Size;
                oldSize.oldItemMaxSize = layerItem.MaxSize;
                oldSize.oldItemMinSize = layerItem.MinSize;

                if (layerItem is LayoutControlItem)
                {
                    var item = (LayoutControlItem)layerItem;
                    if (item.Control != null)
                    {
                        oldSize.oldSizeConstraint = item.SizeConstraintsType;
                        oldSize.oldControlMaxSize = item.Control.MaximumSize;
                        oldSize.oldControlMinSize = item.Control.MinimumSize;
                    }
                }

                if (_Sizes.ContainsKey(layerItem))
                {
                    string title;
                    if (layerItem is LayoutControlItem && ((LayoutControlItem)layerItem).Control != null)
                    {
                        title = string.Format("Comparing sizes for {0}.{1}.{2}.{3}", Parent.Name, Name, layerItem.Name, ((LayoutControlItem)layerItem).Control.Name);
                    }
                    else
                    {
                        title = string.Format("Comparing sizes for {0}.{1}.{2}", Parent.Name, Name, layerItem.Name);
                    }

                    using (MSLog.Block(title))
                    {
                        var old = _Sizes[layerItem];
                    }
                }
            }
        }

        /// <summary>
        /// Formats two sizes and the b-to-a ratio on each axis, using 0 when either side is zero.
        /// For example, (100,20) and (125,25) give "(100,20)-(125,25)-(1.25,1.25)".
        /// </summary>
        private string compare(Size a, Size b)
        {
            var factor = new SizeF(a.Width == 0 || b.Width == 0 ? 0.0f : (float)b.Width / a.Width,
                a.Height == 0 || b.Height == 0 ? 0.0f : (float)b.Height / a.Height);
            return string.Format("({0},{1})-({2},{3})-({4},{5})", a.Width, a.Height, b.Width, b.Height, factor.Width, factor.Height);
        }

        /// <summary>
        /// Works in two passes over the captured items. The first pass sets new sizes from the
        /// stored values. The second pass, which runs only when constraints are reapplied, makes
        /// sure each item is large enough for its control.
        /// </summary>
        private void DoScale(bool reapplyConstraint)
        {
            using (MSLog.Block("{0}.{1}.DoScale({2})", Parent.Name, Name, reapplyConstraint))
            {
                try
                {
                    var factor = _ScaleFactor;
                    // With an identity factor, nothing is changed, so a first paint on a control
                    // that was never scaled is a no-op.
                    if (factor.Width != 1.0f || factor.Height != 1.0f)
                    {
                        foreach (BaseLayoutItem layerItem in Items.OfType<BaseLayoutItem>())
                        {
                            if (_Sizes.ContainsKey(layerItem))
                            {
                                var oldSize = _Sizes[layerItem];
                                if (layerItem is LayoutControlItem)
                                {
                                    var item = (LayoutControlItem)layerItem;
                                    // Every captured control item has its constraint reset to
                                    // Default before new sizes are assigned. The saved constraint
                                    // comes back only when reapplyConstraint is true.
                                    item.SizeConstraintsType = SizeConstraintsType.Default;
                                    // Only the control types accepted by ShouldResizeControl get
                                    // scaled sizes. Other hosted controls keep their sizes, though
                                    // their item's constraint is still reset.
                                    if (item.Control != null && ShouldResizeControl(item.Control))
                                    {
                                        var newMaxControlSize = Scale(oldSize.oldControlMaxSize, factor);
                                        var newMinControlSize = Scale(oldSize.oldControlMinSize, factor);
                                        var newMaxSize = Scale(oldSize.oldItemMaxSize, factor);
                                        var newMinSize = Scale(oldSize.oldItemMinSize, factor);
                                        var newSize = Scale(oldSize.oldItemSize, factor);

                                        item.Control.MaximumSize = newMaxControlSize;
                                        item.Control.MinimumSize = newMinControlSize;
                                        item.MaxSize = newMaxSize;
                                        item.MinSize = newMinSize;
                                        item.Size = newSize;
                                    }

                                    if (reapplyConstraint)
                                    {
                                        item.SizeConstraintsType = oldSize.oldSizeConstraint;
                                    }
                                }
                                else if (layerItem is LayoutGroup)
                                {
                                    var item = (LayoutGroup)layerItem;

                                    // Groups get their stored, unscaled size back rather than a
                                    // scaled one.
                                    item.Size = oldSize.oldItemSize;

                                }
                            }
                        }


                        foreach (BaseLayoutItem layerItem in Items.OfType<BaseLayoutItem>())
                        {
                            if (_Sizes.ContainsKey(layerItem) && layerItem is LayoutControlItem)
                            {
                                var item = (LayoutControlItem)layerItem;
                                if (reapplyConstraint)
                                {
                                    if (item.Control != null)
                                    {
                                        var padding = item.Padding;
                                        var itemSize = item.Size;
                                        var controlSize = item.Control.Size;

                                        // Padding.Width and Padding.Height are the sums of the two
                                        // sides. A control of 80x20 with 2 pixels of padding all
                                        // round needs an item of at least 84x24. The maximum is
                                        // then raised to at least the new minimum, so the minimum
                                        // never exceeds the maximum.
                                        if (itemSize.Width < (controlSize.Width + padding.Width) || itemSize.Height < (controlSize.Height + padding.Height))
                                        {
                                            item.MinSize = new Size(controlSize.Width + padding.Width, controlSize.Height + padding.Height);
                                            item.MaxSize = new Size(Math.Max(item.MaxSize.Width, item.MinSize.Width), Math.Max(item.MaxSize.Height, item.MinSize.Height));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Uses type tests, so subclasses of TextEdit, LabelControl, RadioGroup and Panel are also
        /// resized. Every other control type returns false.
        /// </summary>
        private bool ShouldResizeControl(Control control)
        {
            if (control is TextEdit)
            {
                return true;
            }
            if (control is LabelControl)
            {
                return true;
            }
            if (control is RadioGroup)
            {
                return true;
            }
            if (control is Panel)
            {
                return true;
            }

            return false;
        }
    }
}
