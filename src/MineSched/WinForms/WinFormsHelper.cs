/*
 * Static WinForms helpers. They read file paths from drag-and-drop data, word-wrap text into lines
 * below 120 characters and run an action with window repainting locked through LockWindowUpdate.
 * They also turn a data source into an enumerable and pull a window rectangle back onto a screen.
 * A static flag makes nested ExecuteWithoutRepainting calls run their action directly, so only the
 * outermost call locks and unlocks. Small interfaces for drop handling, time-period sources,
 * result period ranges and painted controls are declared alongside.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Linq;

namespace MineSched.WinForms
{
    public static class WinFormsHelper {
        /// <summary>
        /// Static and shared by all callers; true only inside the outermost
        /// ExecuteWithoutRepainting call.
        /// </summary>
        private static bool InsideExecuteWithoutRepainting;

        [DllImport("user32.dll")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);

        /// <summary>
        /// Appends only if the line stays below 120 characters. Example: with a line of 110
        /// characters, a 9-character word fits (119) but a 10-character word does not.
        /// </summary>
        static bool PlaceWord(StringBuilder line, string word) {
            if (line.Length + word.Length < 120) {
                line.Append(word);
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns the first dropped path, or null when the data holds no file drop or the list is
        /// empty.
        /// </summary>
        public static string GetFilename(this DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                var filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (filenames.Length > 0) {
                    return filenames[0];
                }
            }
            return null;
        }

        public static string[] GetFilenames(this DragEventArgs e) {
            string[] filenames = null;
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                filenames = e.Data.GetData(DataFormats.FileDrop) as string[];
            }
            // Never returns null: an empty array stands in when there is no file drop or the data
            // is not a string array.
            return filenames ?? new string[0];

        }

        /// <summary>
        /// The appended '\n' makes the loop flush the last word and line. The index last marks the
        /// previous whitespace, and each run between two whitespace characters is one word.
        /// Example: "ab cd" scans "ab", adds a space, then at '\n' adds "cd" and emits "ab cd".
        /// Lines broken for width keep their trailing space. A word too long to fit goes on its own
        /// line unbroken.
        /// </summary>
        public static string WrapText(string text) {
            text = text.Replace(Environment.NewLine, "\n") + "\n";

            StringBuilder line = new StringBuilder();
            StringBuilder final = new StringBuilder();

            var last = -1;
            for (var i = 0; i < text.Length; i++) {
                if (char.IsWhiteSpace(text[i])) {
                    // Consecutive whitespace yields no word, but each non-newline whitespace
                    // character still appends a space.
                    if (i - last > 1) {
                        string word = text.Substring(last + 1, i - last - 1);

                        if (!PlaceWord(line, word)) {
                            if (final.Length > 0) final.Append(Environment.NewLine);
                            final.Append(line.ToString());
                            line.Length = 0;
                            line.Append(word);
                        }
                    }

                    if (text[i] == '\n') {
                        if (final.Length > 0) final.Append(Environment.NewLine);

                        final.Append(line.ToString());
                        line.Length = 0;
                    } else {
                        line.Append(' ');
                    }

                    last = i;
                }
            }

            return final.ToString();
        }

        public delegate void Action();

        /// <summary>
        /// The lock goes on control's own handle, while the handle check is made on its top-level
        /// ancestor. The finally block always releases the lock and resets the flag, even if action
        /// throws. A nested call returns early without reaching this finally, so it never unlocks
        /// the outer call's lock.
        /// </summary>
        public static void ExecuteWithoutRepainting(Control control, Action action) {
            if (InsideExecuteWithoutRepainting) {
                action();
                return;
            } else {
                InsideExecuteWithoutRepainting = true;
            }

            Control p = control;
            while (p != null && p.Parent != null) p = p.Parent;

            try {
                if (p != null && p.IsHandleCreated) LockWindowUpdate(control.Handle);

                action();
            } catch { throw; } finally {
                // This is fairly important.   Not sure why.
                LockWindowUpdate(IntPtr.Zero);
                InsideExecuteWithoutRepainting = false;
            }
        }

        /// <summary>
        /// Returns null for any other object, including null.
        /// </summary>
        public static System.Collections.IEnumerable GetCollectionFromSource(this object datasource) {
            if (datasource is System.Collections.IEnumerable) {
                return (System.Collections.IEnumerable)datasource;
            } else if (datasource is System.Collections.IList) {
                return (System.Collections.IList)datasource;
            } else if (datasource is BindingSource) {
                return ((BindingSource)datasource).List;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Each corner is tested against the working area of every screen. If neither top corner is
        /// on any screen, the rectangle moves to the top-left of the nearest screen's working area
        /// and is shrunk to 10 pixels smaller than that area if too large. Otherwise only a left
        /// edge beyond the nearest working area is pulled in. Example: area X 0 and rect X -50 give
        /// X 10.
        /// </summary>
        public static Rectangle EnsureBoundsVisible(Rectangle rect) {
            bool tlVis = false;
            bool trVis = false;
            bool blVis = false;
            bool brVis = false;
            foreach (var scr in Screen.AllScreens) {
                if (!tlVis) tlVis = scr.WorkingArea.Contains(new Point(rect.Left, rect.Top));
                if (!trVis) trVis = scr.WorkingArea.Contains(new Point(rect.Right, rect.Top));
                if (!blVis) blVis = scr.WorkingArea.Contains(new Point(rect.Left, rect.Bottom));
                if (!brVis) brVis = scr.WorkingArea.Contains(new Point(rect.Right, rect.Bottom));
            }

            if (!tlVis && !trVis) {
                // Not visible on any screen... almost certainly we're 
                // off-screen to the left.

                // Move it to the screen it's closest to

                var scr = Screen.FromRectangle(rect);
                rect.Location = scr.WorkingArea.Location;        // Set to TL
                if (rect.Width > scr.WorkingArea.Width)
                    rect.Width = scr.WorkingArea.Width - 10;
                if (rect.Height > scr.WorkingArea.Height)
                    rect.Height = scr.WorkingArea.Height - 10;
            } else {
                // Ensure the window hangs onto the edge of the nearest screen
                // Lets find out which screen it is closesr to

                var closeScr = Screen.GetWorkingArea(rect);

                if (rect.X < closeScr.X)
                    rect.X = closeScr.Left + 10;
            }

            return rect;
        }
    }

    /// <summary>
    /// A drop target is asked through Over during a drag and through Drop on release, and each
    /// reports a bool result.
    /// </summary>
    public interface IDropHandler {
        bool Over(DragEventArgs e);
        bool Drop(DragEventArgs e);
    }
}

namespace MineSched.WinForms.TimeSlider
{
    internal interface ITimePeriodsSource {
        TimePeriod[] TimePeriods { get; }

        DateTime? LimitDateToPeriods(DateTime? value);
        DateTime LimitDateToPeriods(DateTime day);

        TimePeriod FindPeriodStartingNear(DateTime? datetime);
        TimePeriod FindPeriodEndingNear(DateTime? datetime);
    }
    public interface IDashboardResultsPeriodRange {
        event EventHandler ResultsRangeChanged;
        int ResultsStartPeriod { get; set; }
        int ResultsEndPeriod { get; set; }
    }
}

namespace MineSched.WinForms {
    public interface IPaintedControl {
        event EventHandler PrePaint;

        Control Control { get; }
    }
}
