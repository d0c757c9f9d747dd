/*
 * Memoises scaled copies of images, creating each copy on first request for a given image and
 * size.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using MineSched.WinForms;

namespace MineSched.UI.SetupSchedule.Activities {

    public class ScaledImageCache {

        private readonly Dictionary<Tuple<Image, int, int>, Image> cache = new Dictionary<Tuple<Image, int, int>, Image>();

        public Image this [Image image, int width, int height] {

            get {
                // Keys match the same Image instance at an exact size, so one image at 32x32 and
                // at 16x16 is stored as two entries.
                var key = Tuple.Create(image, width, height);
                if (!cache.ContainsKey(key))
                    cache[key] = GraphicsHelper.CreateScaledImage(image, width, height, false);
                return cache[key]; 
            }
        }
    }
}
