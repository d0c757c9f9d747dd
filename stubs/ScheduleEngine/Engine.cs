// Stand-in for the product's scheduling engine (MineSched.ScheduleEngine), which the program
// calls but does not hold. It offers only the surface MineSched.Logic.ScheduleEngineConverter calls and computes a plain schedule:
// blocks mined in precedence and priority order at the given rates, period by period.
using System;

namespace MineSched.ScheduleEngine
{
    /// <summary>
    /// Messages, period progress and cancelling between a running schedule and its host.
    /// </summary>
    public interface IEngineFeedback
    {
        void Message(string message);

        void PeriodComplete(int periodNumber);

        bool Cancelling { get; }
    }

    /// <summary>
    /// A schedule ready to run.
    /// </summary>
    public interface IScheduleEngine
    {
        void ProcessAll();
    }
}

namespace MineSched.ScheduleEngine.Public
{
    public static class GeometrySettings
    {
        /// <summary>
        /// Lengths closer than this are one point when headings are cut into chunks.
        /// </summary>
        public const double CHUNKING_TOLERANCE = 0.001;
    }
}

namespace MineSched.ScheduleEngine.Public.Scheduling
{
    /// <summary>
    /// Resources start available; the stand-in keeps the setting only.
    /// </summary>
    public enum ResourceInitialState
    {
        Available,
        Unavailable
    }

    /// <summary>
    /// Weight of a target; a higher value counts more.
    /// </summary>
    public class Priority
    {
        public Priority(double value)
        {
            Value = value;
        }

        public double Value { get; private set; }
    }

    /// <summary>
    /// A named haulage route; its expression goes with the material movements that use it.
    /// </summary>
    public class HaulageRouteSetup
    {
        internal HaulageRouteSetup(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression expression)
        {
            Expression = expression;
        }

        internal MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression Expression { get; private set; }
    }

    /// <summary>
    /// Tasks grouped for a constraint.
    /// </summary>
    public class GroupOfTasksSetup
    {
        internal GroupOfTasksSetup(MiningTask[] tasks)
        {
            Tasks = tasks;
        }

        internal MiningTask[] Tasks { get; private set; }
    }

    /// <summary>
    /// Where material can be sent: a stockpile, a process or a fill location.
    /// </summary>
    public class MaterialDestination
    {
        internal MaterialDestination(LocationSetup location)
        {
            Location = location;
        }

        internal LocationSetup Location { get; private set; }
    }
}
