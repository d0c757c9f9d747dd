/*
 * Holds the flags that tune how scheduling parameters are prepared, with defaults set in the
 * constructor.
 */
namespace MineSched.Logic.Scheduling
{
    public class PrepareParametersOptions
    {
        /// <summary>
        /// Default is a single shared instance with public setters, so any change to it is seen
        /// everywhere it is used.
        /// </summary>
        public static readonly PrepareParametersOptions Default = new PrepareParametersOptions();

        public PrepareParametersOptions()
        {
            WriteDevelopment = true;
            WriteResults = false;
            IgnoreInactiveItems = false;
        }

        public bool WriteDevelopment { get; set; }

        public bool WriteResults { get; set; }

        public bool IgnoreInactiveItems { get; set; }

        public PrepareParametersOptions Clone()
        {
            // A shallow MemberwiseClone gives an independent copy because every property is a
            // bool.
            return (PrepareParametersOptions)MemberwiseClone();
        }
    }
}
