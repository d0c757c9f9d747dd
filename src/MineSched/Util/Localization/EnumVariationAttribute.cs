/*
 * Marks enum types with a list of variation strings. The constructor stores the array as given,
 * and Variations returns that same array.
 */
using System;

namespace MineSched.Util.Localization
{
    [AttributeUsage(AttributeTargets.Enum)]
    public class EnumVariationAttribute : Attribute
    {
        private string[] variations;

        public string[] Variations
        {
            get
            {
                return this.variations;
            }
        }

        public EnumVariationAttribute(params string[] variations)
        {
            this.variations = variations;
        }
    }
}
