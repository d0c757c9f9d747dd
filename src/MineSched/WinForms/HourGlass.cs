using System;
using System.Windows.Forms;

namespace MineSched.WinForms
{
    /// <summary>
    /// Shows the wait cursor over a form (or the whole application when there is none) until
    /// disposed, then puts back the cursor it replaced: using (new HourGlass(form)) { ... }.
    /// </summary>
    public class HourGlass : IDisposable
    {
        readonly Form form;
        readonly Cursor previousCursor;

        public HourGlass(Form form)
        {
            this.form = form;
            if (form != null)
            {
                previousCursor = form.Cursor;
                form.Cursor = Cursors.WaitCursor;
            }
            else
            {
                previousCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        public void Dispose()
        {
            if (form != null)
            {
                form.Cursor = previousCursor;
            }
            else
            {
                Cursor.Current = previousCursor;
            }
        }
    }
}
