/*
 * Rebuilds the start page's links each time the panel becomes visible. It adds a title taken from
 * the calling assembly's product info, a link that creates a scenario after a licence check, a
 * link that opens a scenario from a dialog, and up to ten recent scenario files read fresh from
 * the saved settings. Every link acts through the hosting MainForm's App, looked up at click time,
 * so a link on a panel not yet placed on a MainForm does nothing.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Model;
using MineSched.Reflection;
using MineSched.Util.IO;
using MineSched.UI.Licencing;
using MineSched.Util.Shared.Licensing;

namespace MineSched.UI.WelcomeDashboard
{
    /// <summary>
    /// The task panel shown while no scenario is open: links that start a new scenario, open one,
    /// or open one of the recent scenarios, through the main window's application.
    /// </summary>
    public class WelcomeScreen : TaskPanel
    {
        /// <summary>
        /// Holds the title and links; it is emptied and refilled on every showing, so recent
        /// entries never go stale.
        /// </summary>
        private readonly FlowLayoutPanel panelLinks;

        public WelcomeScreen()
        {
            panelLinks = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(24), AutoScroll = true };
            Controls.Add(panelLinks);
        }

        /// <summary>
        /// Resolved through FindForm on every access, so it is null until the panel sits on a
        /// MainForm; each link handler checks it before use.
        /// </summary>
        private MainForm MainForm
        {
            get { return FindForm() as MainForm; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Rebuilding only when the panel becomes visible, not when it hides, picks up recent
            // files that changed while it was hidden.
            if (Visible)
            {
                FillLinks();
            }
        }

        private void FillLinks()
        {
            // Clearing first keeps repeated showings from stacking duplicate links.
            panelLinks.Controls.Clear();

            var title = new LabelControl { Text = ProductInfo.FromCallingAssembly().ShortProductName };
            title.Font = new Font(title.Font.FontFamily, 18, FontStyle.Bold);
            panelLinks.Controls.Add(title);

            AddLink("New scenario", delegate
            {
                // The licence prompt runs only once a form is found; when it returns false, no
                // scenario is created.
                if (MainForm != null && LicensingManager.Instance.PromptLicencedForCore())
                    MainForm.App.NewScenarioFromDialog();
            });
            AddLink("Open scenario", delegate
            {
                if (MainForm != null)
                    MainForm.App.OpenScenarioFromDialog(ScenarioConfigurations.Surface);
            });

            // Settings are loaded from storage on each fill, and Take(10) caps the list: with 15
            // recent files, only the first ten appear.
            foreach (string filename in MineSchedSettings.Load().RecentScenarioFiles.Take(10))
            {
                // A per-iteration copy, so each handler opens its own file.
                string recent = filename;
                AddLink(FileTools.ShortenPath(recent), delegate
                {
                    if (MainForm != null)
                        MainForm.App.OpenScenario(recent);
                });
            }
        }

        private void AddLink(string text, Action action)
        {
            var link = new LinkLabel { Text = text, AutoSize = true, Margin = new Padding(3, 8, 3, 0) };
            // The event's arguments are ignored; the click just runs the stored action.
            link.LinkClicked += delegate { action(); };
            panelLinks.Controls.Add(link);
        }
    }
}
