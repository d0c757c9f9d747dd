/*
 * Holds shared drawing defaults for lines and name labels, and a small value type that applies a
 * linear change to a line weight.
 */
using System.Drawing;

namespace MineSched.Graphics
{
    public static class DrawingConstants
    {
        public static readonly float NormalLineWeight = 1;
        public static readonly Color NormalLineColour = Color.Black;
        public static readonly Color UnselectableLineColour = Color.LightGray;
        /// <summary>
        /// Not readonly, so the weighting used for selected lines can be replaced at run time.
        /// </summary>
        public static LineWeighter SelectedLineWeight = new LineWeighter(1,1);

        /// <summary>Drawing font of all object's name label.</summary>
        public static readonly Font ObjectNameLabelFont = new Font("Tahoma", 8);

        /// <summary>Colour of all object's name label.</summary>
        public static readonly Color NameLabelColour = Color.Black;
    }

    public struct LineWeighter
    {
        public LineWeighter(float mult, float add)
        {
            Multiplier = mult;
            Adder = add;
        }
        public float Multiplier;
        public float Adder;
        /// <summary>
        /// Scales and then offsets the weight: with the selected weighting (1,1), a weight of 2
        /// becomes 2*1+1 = 3.
        /// </summary>
        public static float operator * (float value, LineWeighter weight) { return (value*weight.Multiplier)+weight.Adder; }
        /// <summary>
        /// Reverses the multiply operator: (3-1)/1 gives back the original 2.
        /// </summary>
        public static float operator / (float value, LineWeighter weight) { return (value-weight.Adder)/weight.Multiplier; }
    }
}
