/*
 * Modal dialog hosting ImportGeometryUserControl for importing haulage geometry from a selected
 * source path. OK is enabled only while the control reports IsValid, checked at construction and
 * on each FormValidationChanged. After the dialog closes, the caller reads the result through
 * ImportHaulageGeometryFromStringFile. When the control requests a resize, the form's height
 * changes by the gap between the control's preferred and current height, either instantly or
 * animated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic;
using MineSched.Model.Haulage;
using MineSched.UI.Core.Properties;
using MineSched.WinForms.Animation;
using com=MineSched.Util.Localization.Localizer;

namespace MineSched.UI.SetupSchedule.Haulage
{
    public partial class ImportGeometryView : XtraForm
    {
        public ImportGeometryView(IScenarioReference scenarioReference, string selectedPath)
        {
            InitializeComponent();

            // Subscribing before the path is set means a resize request raised while the path is
            // applied is still handled.
            importGeometryUserControl.RequestFormResize += ImportGeometryUserControl_RequestFormResize;
            importGeometryUserControl.ScenarioReference = scenarioReference;
            importGeometryUserControl.SetSelectedGeometrySourcePath(selectedPath);
            Icon = Resources.minesched_icon;

            // Sets the initial OK state, since no validation event may fire before the form is
            // shown.
            UpdateEnabledControls();
        }

        private void UpdateEnabledControls()
        {
            butOK.Enabled = importGeometryUserControl.IsValid;
        }

        private void ImportGeometryUserControlFormValidationChanged(object sender, EventArgs e)
        {
            UpdateEnabledControls();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        /// <summary>
        /// If the selected geometry source is a String file
        /// </summary>
        public IList<HaulLine> ImportHaulageGeometryFromStringFile()
        {
            // Null comes back both when the dialog was not accepted and when route import is
            // required, since the conversion branch returns nothing. A null result therefore does
            // not mean the dialog was cancelled.
            if (DialogResult == DialogResult.OK)
            {
                if (importGeometryUserControl.IsHaulageRouteImportRequired)
                {
                    importGeometryUserControl.ConvertStringFileToLineAndHaulRoute();
                }
                else
                {
                    return importGeometryUserControl.ImportHaulageGeometryFromStringFile();
                }
            }

            return null;
        }

        /// <summary>
        /// This is used when the Active Schedule or Active Scenario Changes in the Haulage Geometry View.
        /// This reloads all dependendent gui controls with the updated schedule/scenario reference.
        /// </summary>
        /// <param name="lines">List of Hauls</param>
        public void UpdateHaulLines(IList<HaulLine> lines)
        {
            importGeometryUserControl.UpdateHaulLines(lines);
        }

        private void ImportGeometryUserControl_RequestFormResize(object sender, RequestFormResizeEventArgs e)
        {
            // If the preferred height is 300 and the control is 220 high, the form grows by 80. A
            // preferred height below the current height gives a negative value and shrinks the
            // form.
            int additionalHeight = importGeometryUserControl.GetPreferredHeight() - importGeometryUserControl.Height;

            if (e.UseAnimationForResize)
            {
                var resizeAnimation = new FloatPropertyAnimator(400, this, "Height", Height + additionalHeight, EasingAnimator.Easings.QuadraticInOut);

                // The completion callback from the request runs only once the height animation
                // finishes, not when it starts.
                resizeAnimation.Completed += a => e.AnimatedFormResizeCompleteCallback();

                animationManager.Replace(this, "ImportGeometryViewHeight", resizeAnimation);
            }
            else
            {
                Height += additionalHeight;   
            }
            
        }
    }
}
