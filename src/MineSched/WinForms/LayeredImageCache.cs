/*
 * Builds a composite image from a base image, an optional colour layer tinted by a colour matrix
 * derived from the given colour, and an optional highlight layer, then keeps each result in a
 * dictionary. The dictionary is keyed by the four inputs, so a later call with the same image
 * objects and colour returns the identical Image instance without drawing again. Nothing in this
 * class removes entries, so the dictionary grows with each distinct combination.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace MineSched.WinForms
{
	public class LayeredImageCache
	{
		public Image GetImage(Image imageBase, Image imageColour, Color colour, Image imageHighlight)
		{
			Image result = GetCachedLayeredImage(imageBase, imageColour, colour, imageHighlight);
			if (result == null)
			{
				// Cloning leaves the caller's base image untouched, but the clone is shared
				// through the cache, so anything drawn on a returned image changes every later
				// result for that key.
				result = (Image)imageBase.Clone();

				if (imageColour != null || imageHighlight != null)
				{
					// The attributes are passed only to the colour layer's draw call, so only that
					// layer is tinted. The colour layer is drawn at its own pixel size from the
					// origin, while the highlight is stretched to the size of the base.
					var newColourMatrix = GraphicsHelper.CreateColorMatrix(colour);
					var attributes = new ImageAttributes();
					attributes.SetColorMatrix(newColourMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

					using (var graphics = System.Drawing.Graphics.FromImage(result))
					{
						if (imageColour != null)
							graphics.DrawImage(imageColour, new Rectangle(0, 0, imageColour.Width, imageColour.Height), 0, 0, imageColour.Width, imageColour.Height, GraphicsUnit.Pixel, attributes);
						if (imageHighlight != null)
							graphics.DrawImage(imageHighlight, 0, 0, result.Width, result.Height);
					}
				}

				CacheLayeredImage(imageBase, imageColour, colour, imageHighlight, result);
			}

			return result;
		}

		private Image GetCachedLayeredImage(Image imageBase, Image imageColour, Color colour, Image imageHighlight)
		{
			var key = new LayerImageCacheItem
			          	{
			          		Colour = colour,
			          		ImageBase = imageBase,
			          		ImageColour = imageColour,
			          		ImageHighlight = imageHighlight
			          	};
			Image result;
			if (_CachedImages.TryGetValue(key, out result))
			{
				return result;
			}
			return null;
		}

		private void CacheLayeredImage(Image imageBase, Image imageColour, Color colour, Image imageHighlight, Image result)
		{
			var key = new LayerImageCacheItem
			          	{
			          		Colour = colour,
			          		ImageBase = imageBase,
			          		ImageColour = imageColour,
			          		ImageHighlight = imageHighlight
			          	};
			// The indexer overwrites any existing entry for an equal key instead of throwing.
			_CachedImages[key] = result;
		}

		private Dictionary<LayerImageCacheItem, Image> _CachedImages =
			new Dictionary<LayerImageCacheItem, Image>();

		private class LayerImageCacheItem
		{
			public Image ImageBase;
			public Image ImageColour;
			public Color Colour;
			public Image ImageHighlight;

			/// <summary>
			/// Images compare through Object.Equals, and Image does not override Equals, so two
			/// distinct Image objects with the same pixels make different keys.
			/// </summary>
			public override bool Equals(object obj)
			{
				var other = (LayerImageCacheItem)obj;
				return
					Object.Equals(ImageBase, other.ImageBase) &&
					Object.Equals(ImageColour, other.ImageColour) &&
					Object.Equals(ImageHighlight, other.ImageHighlight) &&
					Object.Equals(Colour, other.Colour);
			}

			/// <summary>
			/// The shifts keep the same image from hashing alike in different slots. For example,
			/// hash h as the base gives h, and as the colour layer gives h&lt;&lt;1. Null slots add
			/// 0.
			/// </summary>
			public override int GetHashCode()
			{
				return
					(ImageBase != null ? ImageBase.GetHashCode() : 0) ^
					(ImageColour != null ? ImageColour.GetHashCode() << 1 : 0) ^
					(ImageHighlight != null ? ImageHighlight.GetHashCode() << 2 : 0) ^
					(Colour.GetHashCode());
			}
		}
	}
}
