using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Util;

namespace MineSched.Model
{
    /// <summary>
    /// Evaluates a material classes filter against the material classes of a schedule.
    /// </summary>
    public class MaterialClassesEvaluator
    {
        public MaterialClassesEvaluator(ItemFilter materialClasses)
        {
            MaterialClasses = materialClasses ?? FilterHelper.All;
        }

        public ItemFilter MaterialClasses { get; private set; }

        /// <summary>
        /// The schedule's material classes the filter accepts and the predicate keeps; the null
        /// material class is only included when asked for.
        /// </summary>
        public IEnumerable<MaterialClassDefinition> SelectMaterialClasses(ScheduleDefinition schedule, bool includeNullMaterialClass, Func<MaterialClassDefinition, bool> predicate)
        {
            return schedule.MaterialClasses.Where(m => MaterialClasses.AcceptItem(m) && predicate(m)
                && (includeNullMaterialClass || m.Name != MaterialClassDefinition.NullMaterialClassName));
        }
    }

    /// <summary>
    /// The material a rule selects, narrowed to one material class.
    /// </summary>
    public class MaterialSelection
    {
        private readonly ItemFilter materialClasses;
        private MaterialClassDefinition materialClass;

        public MaterialSelection(ItemFilter materialClasses)
        {
            this.materialClasses = materialClasses ?? FilterHelper.All;
        }

        public MaterialSelection(MaterialClassesEvaluator evaluator) : this(evaluator.MaterialClasses)
        {
        }

        public MaterialSelection WithMaterialClass(MaterialClassDefinition materialClass)
        {
            this.materialClass = materialClass;
            return this;
        }

        /// <summary>
        /// True when the selection names a material class that the rule's filter accepts.
        /// </summary>
        public bool SelectsAnyAvailableMaterial()
        {
            return materialClass != null && materialClasses.AcceptItem(materialClass);
        }
    }
}
