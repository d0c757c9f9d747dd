using System;
using System.Windows.Forms;
using MineSched.UI.Production.ScheduleDashboard.Parts;
using WeifenLuo.WinFormsUI.Docking;

namespace MineSched.UI.Production.ScheduleDashboard
{
    /// <summary>
    /// The dock window of one dashboard part: it fills itself with the part, takes the part's
    /// caption as its tab text, and saves the part's persist string into the dashboard layout.
    /// </summary>
    public class DockableContent : DockContent
    {
        private readonly Func<string> getPersistString;

        public DockableContent(DashboardPart content, Func<string> getPersistString)
        {
            this.getPersistString = getPersistString;
            Content = content;
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            Text = content.Caption;
            content.CaptionChanged += (sender, e) => Text = content.Caption;
        }

        public DashboardPart Content { get; private set; }

        protected override string GetPersistString()
        {
            return getPersistString();
        }
    }
}
