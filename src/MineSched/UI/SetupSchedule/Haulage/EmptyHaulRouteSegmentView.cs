/*
 * Adds a reverse-full-path button to the empty-haul segment view of a haul route. The constructor
 * registers the button with the shared list controls, UpdateEnabledControls keeps it enabled only
 * while the bound view model allows it, and the click handler asks the view model to reverse the
 * full path once the current route passes its checks.
 */
namespace MineSched.UI.SetupSchedule.Haulage
{
    using DevExpress.XtraBars;
    using MineSched.Model.Haulage;
    using MineSched.UI.DX;
    using MineSched.UI.Properties;
    using MineSched.Util.Localization;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    [System.ComponentModel.ToolboxItem(true)]
    public class EmptyHaulRouteSegmentView : HaulRouteSegmentView
    {
        private const string ReverseFullPathButtonName = "ReverseFullPath";

        public EmptyHaulRouteSegmentView()
        {
            this.SetupGridButtons();
        }

        public override HaulPathType HaulPathType
        {
            get { return HaulPathType.Empty; }
        }

        protected override void UpdateEnabledControls()
        {
            // The button is found by the name registered in SetupGridButtons, so both must use the
            // same constant; it stays disabled while no view model is bound.
            this.CommonListControls.GetItem(ReverseFullPathButtonName).Enabled =
                this.ViewModel != null && this.ViewModel.ReverseFullPathEnabled;

            base.UpdateEnabledControls();
        }

        private void SetupGridButtons()
        {
            // The button starts disabled until UpdateEnabledControls first runs.
            BarButtonItem reverseFullPath = new BarButtonItem
            {
                PaintStyle = BarItemPaintStyle.CaptionGlyph,
                ButtonStyle = BarButtonStyle.Default,
                Glyph = Resources._70segment_reverse16,
                SuperTip = SuperTipHelper.CreateSuperTip(
                    Localizer.Format(() => Resources.Haulage_ReverseFullPath_Tooltip_Body), 
                    Localizer.Format(() => Resources.Haulage_ReverseFullPath_Tooltip_Title), 
                    null),
                Enabled = false
            };

            // Passing the current ItemCount as the position places the button after the items
            // already present.
            this.CommonListControls.AddCustomItem(
                ReverseFullPathButtonName,
                reverseFullPath,
                this.ReverseFullPath,
                this.CommonListControls.ItemCount,
                true,
                true);
        }

        private void ReverseFullPath(object sender, EventArgs e)
        {
            var route = this.ViewModel != null ? this.ViewModel.HaulRouteProvider.CurrentHaulRoute : null;

            // With no current route or no full-haul lines there is nothing to reverse, so the
            // click does nothing.
            if (route != null && route.FullHaulLines.Any())
            {
                // Confirmation is asked only when empty-haul lines already exist; reversal runs if
                // there are none or the user answers Yes, and any other answer cancels it.
                if (!(route.EmptyHaulLines.Any() &&
                        DialogResult.Yes !=
                            VistaDialog.ShowFromXML(() => DialogResources.HaulRouteSegment_ConfirmReverse)))
                {
                    this.ViewModel.ReverseFullPath();
                }
            }
        }
    }
}
