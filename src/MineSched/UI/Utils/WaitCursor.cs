/*
 * Swaps in the wait cursor for the life of a using block, and Dispose puts back whatever cursor
 * was there before. When a form is given, only that form's cursor changes; otherwise the global
 * Cursor.Current changes.
 */
using System;
using System.Windows.Forms;

namespace MineSched.UI.Utils {
    public sealed class WaitCursor : IDisposable {
        private Cursor _cursor;
        private Form _form;
        private bool _restored;

        public WaitCursor( Form form = null ) {
            if(form != null) {
                _form = form;
                _cursor = form.Cursor;
                form.Cursor = Cursors.WaitCursor;
                return;
            }
            _cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        private void RestoreOriginalCursor() {
            // The flag makes repeated Dispose calls restore the cursor only once.
            if(_restored) {
                return;
            }
            _restored = true;
            if(_form != null) {
                _form.Cursor = _cursor;
                return;
            }
            Cursor.Current = _cursor;
        }

        public void Dispose() {
            RestoreOriginalCursor();
        }
    }
}
