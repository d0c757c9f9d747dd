/*
 * Extension methods on a docking panel that apply a theme with a custom pane strip, save the
 * docking layout as an XElement, and rebuild the panel's contents from such an element. Saving
 * drops the first line, which holds the XML declaration. Loading adds a byte order mark and a
 * UTF-16 declaration back before handing the stream to LoadFromXml.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using WeifenLuo.WinFormsUI.Docking;

namespace MineSched.UI.Core
{
    public static class WeifenLuoDockingHelper
    {
        public static void SetMineSchedLookAndFeel(this WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel)
        {
            dockPanel.Theme = new VS2005Theme();
            dockPanel.Theme.Extender.DockPaneStripFactory = new DashboardDockPaneStripFactory();
        }
        
        public static XElement GetDockingPersistInfo(this DockPanel dockPanel)
        {
            using (var ms = new MemoryStream())
            {
                dockPanel.SaveAsXml(ms, Encoding.Unicode);
                var enc = new UnicodeEncoding();
                var reader = new StringReader(enc.GetString(ms.ToArray()));
                // Skips the first line, so the declaration SaveAsXml writes is not passed to
                // XElement.Parse.
                reader.ReadLine();
                var xml = reader.ReadToEnd();
                return XElement.Parse(xml);
            }            
        }

        public static bool CreateDockContentFromPersistInfo(this DockPanel dockPanel, XElement layout, Func<string, IDockContent> createContentFunc)
        {
            var success = false;

            dockPanel.SuspendLayout();

            // The contents are copied to a list first because closing each one changes
            // dockPanel.Contents. The contents are cleared even when layout is null, so a null
            // layout leaves the panel empty and returns false.
            foreach (var content in dockPanel.Contents.ToList())
            {
                if (content is System.Windows.Forms.Control)
                {
                    (content as System.Windows.Forms.Control).Controls.Clear();
                }
                content.DockHandler.Close();
            }
            if (layout != null)
            {
                var enc = new UnicodeEncoding();
                // The byte order mark and the utf-16 declaration match the UTF-16 bytes that
                // UnicodeEncoding.GetBytes produces below.
                var xmlPrefix = "\xFEFF" + @"<?xml version=""1.0"" encoding=""utf-16""?>";
                var xmlStringContent = xmlPrefix + Environment.NewLine + layout.ToString();
                using (var ms = new MemoryStream(enc.GetBytes(xmlStringContent)))
                {
                    dockPanel.LoadFromXml(ms, new DeserializeDockContent(s => createContentFunc.Invoke(s)));
                }
                success = true;
            }

            dockPanel.ResumeLayout(true);

            return success;
        }
    }
}
