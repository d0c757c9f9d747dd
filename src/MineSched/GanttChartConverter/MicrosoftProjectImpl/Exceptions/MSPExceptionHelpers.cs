/*
 * Holds COM HRESULT codes as signed ints, so they can be compared directly with an exception's
 * HResult property.
 */
namespace MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions
{
    class MSPExceptionHelpers
    {
        /// <summary>
        /// unchecked lets each hex value above int.MaxValue wrap to the negative int form that
        /// HResult reports.
        /// </summary>
        public static readonly int HResult_ClassNotRegistered = unchecked((int)0x80040154);
        public static readonly int HResult_FileNotFound = unchecked((int)0x80070002);
        public static readonly int HResult_CallWasRejectedByCallee = unchecked((int)0x80010001);
    }
}
