using System.Drawing;
using MineSched.Model;
using MineSched.UI.Properties;
using MineSched.WinForms;

namespace MineSched.UI.SetupSchedule.Activities
{
    /// <summary>
    ///     A specific type of image cache for the resources that can be assigned to activities. Allows the caller to specify a color
    ///     for the image and the image will be used as a surface. The colors will be cached so that they are easy to use and not have
    ///     to be regenerated each time.
    /// </summary>
    internal class ActivityResourceImageCache
    {
        // default resource color
        private static readonly Color DefaultResourceActivityColor = Color.LightCyan;

        // image used for activity resources
        private static readonly Image defaultIconActivityResource = Resources._65genericresource64;

        // image used for activity resource colors
        private static readonly Image defaultIconActivityResourceColorMask = Resources._65genericresource64_colour_mask;

        // cache definition
        private readonly LayeredImageCache cache = new LayeredImageCache();

        /// <summary>
        ///     Gets the image for the icon using the resource color
        /// </summary>
        public Image this[Color? imageColor]
        {
            get
            {
                // A null colour falls back to LightCyan, so every caller gets a tinted icon. The
                // same base icon and mask are used for every colour, so the colour is the only
                // thing that varies between cached images.
                return cache.GetImage(defaultIconActivityResource, defaultIconActivityResourceColorMask, imageColor ?? DefaultResourceActivityColor, null);
            }
        }
    }
}
