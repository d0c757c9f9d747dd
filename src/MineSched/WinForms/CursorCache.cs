using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MineSched.WinForms
{
    /// <summary>
    /// Makes cursors that show an image (e.g. a tool's overlay icon) beside a base cursor, and
    /// keeps each one, so the same combination is built only once.
    /// </summary>
    public class CursorCache
    {
        public static readonly CursorCache Default = new CursorCache();

        readonly Dictionary<Tuple<Cursor, Image, int, int>, Cursor> cursors = new Dictionary<Tuple<Cursor, Image, int, int>, Cursor>();

        /// <summary>
        /// The base cursor with the overlay drawn at (x, y) in the base cursor's own coordinates.
        /// The cursor keeps the base cursor's hot spot.
        /// </summary>
        public Cursor Get(Cursor baseCursor, Image overlay, int x, int y)
        {
            var key = Tuple.Create(baseCursor, overlay, x, y);
            Cursor cursor;
            if (!cursors.TryGetValue(key, out cursor))
            {
                cursor = Create(baseCursor, overlay, x, y);
                cursors[key] = cursor;
            }
            return cursor;
        }

        static Cursor Create(Cursor baseCursor, Image overlay, int x, int y)
        {
            // A cursor made from an icon takes the middle of the image as its hot spot, so the
            // image is made twice as large as the drawing and the base cursor's hot spot is put in
            // its middle.
            var size = baseCursor.Size;
            int extent = Math.Max(Math.Max(size.Width, size.Height), Math.Max(x + overlay.Width, y + overlay.Height));
            var hotSpot = baseCursor.HotSpot;
            int left = extent - hotSpot.X;
            int top = extent - hotSpot.Y;
            using (var bitmap = new Bitmap(2 * extent, 2 * extent))
            {
                using (var g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    baseCursor.Draw(g, new Rectangle(left, top, size.Width, size.Height));
                    g.DrawImage(overlay, left + x, top + y, overlay.Width, overlay.Height);
                }
                return new Cursor(bitmap.GetHicon());
            }
        }
    }
}
