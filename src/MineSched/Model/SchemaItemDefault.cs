/*
 * Stores default naming and image settings for a schema item: a prefix, a start number and
 * increment, an image, a custom-image flag and a default colour. The constructor sets the colour
 * to white and both numbers to 1. Assign copies all six properties from another instance.
 */
using System;
using System.Drawing;

namespace MineSched.Model
{
    [Serializable]
    public class SchemaItemDefault
    {
        public SchemaItemDefault()
        {
            this.DefaultImageColor = Color.White;
            this.StartNumber = 1;
            this.Increment = 1;
        }
        public void Assign(SchemaItemDefault src)
        {
            this.Prefix = src.Prefix;
            this.StartNumber = src.StartNumber;
            this.Increment = src.Increment;
            // Image is a reference type, so both instances share the same image object after
            // Assign.
            this.Image = src.Image;
            this.UseCustomImage = src.UseCustomImage;
            this.DefaultImageColor = src.DefaultImageColor;
        }

        public String Prefix { get; set; }
        public Int32 StartNumber { get; set; }
        public Int32 Increment { get; set; }
        public Image Image { get; set; }
        public Boolean UseCustomImage { get; set; }
        public Color DefaultImageColor { get; set; }

        /// <summary>
        /// Returns DefaultImageColor unchanged, so repeated calls give the same colour.
        /// </summary>
        public Color GetNextColor()
        {
            return DefaultImageColor;
        }
    }
}
