// Stand-in for PSTaskDialog's cTaskDialog (not served): ShowCommandBox on plain WinForms. The
// commands come as one string, "|" between buttons, each button's heading on its first line and
// its explanation below; the index of the clicked button is returned, -1 when cancelled or closed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PSTaskDialog
{
    /// <summary>
    /// Builds one modal form per call, with a plain left-aligned button per command that shows
    /// heading and explanation as one text, rather than PSTaskDialog's command links. A click
    /// stores that button's index and closes with OK; any other close gives -1.
    /// </summary>
    public static class cTaskDialog
    {
        public static int ShowCommandBox(IWin32Window owner, string title, string mainInstruction, string content, string commandButtons, bool showCancelButton)
        {
            using (var form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10), WrapContents = false };
                form.Controls.Add(panel);

                var heading = new Label { Text = mainInstruction ?? string.Empty, AutoSize = true, MaximumSize = new Size(420, 0) };
                heading.Font = new Font(heading.Font.FontFamily, heading.Font.Size + 2, FontStyle.Bold);
                panel.Controls.Add(heading);
                if (!string.IsNullOrEmpty(content))
                    panel.Controls.Add(new Label { Text = content, AutoSize = true, MaximumSize = new Size(420, 0) });

                int result = -1;
                string[] commands = (commandButtons ?? string.Empty).Split('|');
                for (int i = 0; i < commands.Length; i++)
                {
                    int index = i;
                    var button = new Button
                    {
                        Text = commands[i].Trim('\r', '\n'),
                        TextAlign = ContentAlignment.MiddleLeft,
                        AutoSize = true,
                        MinimumSize = new Size(420, 0),
                        MaximumSize = new Size(420, 0),
                    };
                    button.Click += delegate { result = index; form.DialogResult = DialogResult.OK; };
                    panel.Controls.Add(button);
                }

                if (showCancelButton)
                {
                    var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
                    panel.Controls.Add(cancel);
                    form.CancelButton = cancel;
                }

                if (form.ShowDialog(owner) != DialogResult.OK)
                    return -1;
                return result;
            }
        }
    }
}
