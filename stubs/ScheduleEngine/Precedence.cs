// Stand-in for the product's scheduling engine: conditions on dates and on the progress of tasks.
using System;
using System.Linq;

namespace MineSched.ScheduleEngine.Public.Scheduling
{
    /// <summary>
    /// A condition of the schedule. It answers the moment from which it holds, given what has been
    /// mined so far, or null while it doesn't hold yet.
    /// </summary>
    public class Precedence
    {
        private readonly Func<DateTime?> holdsFrom;
        private readonly string description;
        private readonly Func<TaskSetup> waitsOn;

        internal Precedence(Func<DateTime?> holdsFrom, string description, Func<TaskSetup> waitsOn = null)
        {
            this.holdsFrom = holdsFrom;
            this.description = description;
            this.waitsOn = waitsOn ?? (() => null);
        }

        internal DateTime? HoldsFrom()
        {
            return holdsFrom();
        }

        internal bool Holds(DateTime at)
        {
            var from = holdsFrom();
            return from.HasValue && from.Value <= at;
        }

        /// <summary>
        /// The task whose finish this condition waited on last, or null when that was no task's finish.
        /// </summary>
        internal TaskSetup WaitsOn()
        {
            return waitsOn();
        }

        public Precedence AndAfter(TimeSpan delay)
        {
            return new Precedence(() => holdsFrom() + delay, string.Format("{0} + {1}", description, delay), waitsOn);
        }

        internal static Precedence All(Precedence[] precedences)
        {
            return new Precedence(() =>
                {
                    var dates = precedences.Select(p => p.HoldsFrom()).ToArray();
                    return dates.Any(d => !d.HasValue) ? null : dates.Length == 0 ? DateTime.MinValue : dates.Max();
                },
                "all of (" + string.Join(", ", precedences.Select(p => p.ToString())) + ")",
                () => precedences.OrderBy(p => p.HoldsFrom()).Select(p => p.WaitsOn()).LastOrDefault());
        }

        internal static Precedence Any(Precedence[] precedences)
        {
            return new Precedence(() => precedences.Select(p => p.HoldsFrom()).Where(d => d.HasValue).Min(),
                "any of (" + string.Join(", ", precedences.Select(p => p.ToString())) + ")",
                () => precedences.Where(p => p.HoldsFrom().HasValue).OrderBy(p => p.HoldsFrom()).Select(p => p.WaitsOn()).FirstOrDefault());
        }

        public override string ToString()
        {
            return description;
        }
    }

    public static class ScheduleSetupExtensions
    {
        public static Precedence AndAfter(this Precedence precedence, TimeSpan delay)
        {
            return precedence.AndAfter(delay);
        }
    }
}
