/*
 * Holds three boolean flags: one compile-time constant and two mutable static switches.
 */
namespace MineSched.Logic.ScheduleEngineConverter
{
    class DebugOptions
    {
        public const bool Activities = true;
        public static bool Headings = true;
        public static bool Precedences = true;
    }
}
