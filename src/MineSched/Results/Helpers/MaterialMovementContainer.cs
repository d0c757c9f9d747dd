using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.Helpers
{
    /// <summary>
    /// A set of material movements with their totals. The movements are taken when the container is
    /// built; totals are summed on first use and kept.
    /// </summary>
    public class MaterialMovementContainer
    {
        /// <summary>
        /// How a subset of the movements is totalled: Cumulate gives the material as it arrives at
        /// the destination (after swell), Remove the material as it leaves the source (before swell).
        /// </summary>
        public enum CumulateBehaviour
        {
            Cumulate,
            Remove
        }

        private readonly List<MaterialMovement> movement;
        private ImmutableCombinedQuantity materialMoved;
        private ImmutableCombinedQuantity materialMovedBeforeSwell;

        public MaterialMovementContainer(IEnumerable<MaterialMovement> movement)
        {
            this.movement = movement.ToList();
        }

        public IEnumerable<MaterialMovement> Movement => movement;

        /// <summary>
        /// Material moved after swell, as the movements record it.
        /// </summary>
        public ImmutableCombinedQuantity MaterialMoved
            => materialMoved ?? (materialMoved = Sum(movement, CumulateBehaviour.Cumulate));

        /// <summary>
        /// Material moved with each movement's swell taken off again.
        /// </summary>
        public ImmutableCombinedQuantity MaterialMovedBeforeSwell
            => materialMovedBeforeSwell ?? (materialMovedBeforeSwell = Sum(movement, CumulateBehaviour.Remove));

        public IEnumerable<Location> Sources
            => movement.Select(m => m.SourceLocation).Where(l => l != null).Distinct();

        public IEnumerable<Location> Destinations
            => movement.Select(m => m.DestinationLocation).Where(l => l != null).Distinct();

        public IEnumerable<Resource> Resources
            => movement.Select(m => m.Resource).Where(r => r != null).Distinct();

        public IEnumerable<MiningBlock> MiningBlocks
            => movement.Select(m => m.SourceBlock).Where(b => b != null).Distinct();

        public ImmutableCombinedQuantity GetMaterialMovedToDestination(Location destination, CumulateBehaviour behaviour)
        {
            return Sum(movement.Where(m => m.DestinationLocation == destination), behaviour);
        }

        public ImmutableCombinedQuantity GetMaterialMovedByResource(Resource resource, CumulateBehaviour behaviour)
        {
            return Sum(movement.Where(m => m.Resource == resource), behaviour);
        }

        private static ImmutableCombinedQuantity Sum(IEnumerable<MaterialMovement> movements, CumulateBehaviour behaviour)
        {
            var result = new CombinedQuantity();
            if (behaviour == CumulateBehaviour.Remove)
            {
                result.AddManyRemoveSwell(movements.Select(m => Tuple.Create(m.MaterialClass, m.Quantities, m.SwellFactor)));
            }
            else
            {
                foreach (var m in movements)
                {
                    foreach (var quantity in m.Quantities)
                    {
                        result.Add(m.MaterialClass, quantity);
                    }
                }
            }
            return result.AsImmutableCombinedQuantity();
        }
    }
}
