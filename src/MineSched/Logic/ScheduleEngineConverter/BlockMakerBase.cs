/*
 * A do-nothing base that acts as mining model loader and summary at once: Load adds no blocks,
 * both GetTotal overloads return a new CombinedQuantity, and Loader and Summary hand back this
 * same object. Subclasses override the parts they supply.
 */
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.ScheduleEngine;
using MineSched.ScheduleEngine.Public.Loaders;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;
using System;

namespace MineSched.Logic.ScheduleEngineConverter
{
    public class BlockMakerBase : IMiningModelLoader, IMiningModelSummary, IMiningModelLoaderWithSummary
    {
        /// <summary>
        /// Helper for subclasses to pair a material class with its quantity.
        /// </summary>
        protected Tuple<MaterialClass, Quantity> M(MaterialClass materialClass, Quantity quantity)
        {
            return Tuple.Create(materialClass, quantity);
        }

        public virtual void Load(WritableMiningBlockContainer target, IEngineFeedback feedback)
        {
        }

        /// <summary>
        /// Ignores the description and returns GroupNames, which only this class or an override can
        /// set.
        /// </summary>
        public virtual string[] PeekGroupNames(SpatialLocationDescription description)
        {
            return GroupNames;
        }

        public virtual string[] GroupNames { get; private set; }

        public virtual ImmutableCombinedQuantity GetTotal()
        {
            return new CombinedQuantity();
        }

        public virtual ImmutableCombinedQuantity GetTotal(GroupSubset[] subsets)
        {
            return new CombinedQuantity();
        }

        public virtual IMiningModelLoader Loader
        {
            get { return this; }
        }

        public virtual IMiningModelSummary Summary
        {
            get { return this; }
        }
    }
}
