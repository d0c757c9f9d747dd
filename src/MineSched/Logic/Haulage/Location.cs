/*
 * Wraps a named scenario item as a haulage location that holds a sparse list of blocks numbered
 * from 1. Only items that are LocationDefinitions can report themselves as fill or mining; any
 * other named object answers false to both.
 */
using System.Collections.Generic;
using MineSched.Maths;
using MineSched.Model;

namespace MineSched.Logic.Haulage
{
    internal class Location
    {
        private readonly INamedObject namedObject;
        private readonly LocationDefinition location;
        private readonly List<Block> blocks = new List<Block>();

        public Location(INamedObject item)
        {
            namedObject = item;
            // This is null when the item is not a LocationDefinition, which makes both type checks
            // below return false.
            location = item as LocationDefinition;
        }

        public string Name
        {
            get { return namedObject.Name; }
        }

        public IEnumerable<Block> Blocks
        {
            get { return blocks; }
        }

        public bool IsFillLocation
        {
            get { return location != null && location.LocationType == LocationDefinition.LocationTypes.Fill; }
        }

        public bool IsMiningLocation
        {
            get { return location != null && location.LocationType == LocationDefinition.LocationTypes.Mining; }
        }

        public Block this[int number]
        {
            get
            {
                // Block numbers start at 1, so numbers out of range, including 0 and negatives,
                // read as null.
                var index = number - 1;
                return index >= 0 && index < blocks.Count ? blocks[index] : null;
            }
            set
            {
                var index = number - 1;
                // Pads the list with nulls so any number can be set. For example, setting block 3
                // on an empty list adds three nulls and then fills index 2.
                while (blocks.Count <= index)
                {
                    blocks.Add(null);
                }
                blocks[index] = value;
            }
        }

        public bool HasBlock(int number)
        {
            return blocks.Count >= number && this[number] != null;
        }
    }
}
