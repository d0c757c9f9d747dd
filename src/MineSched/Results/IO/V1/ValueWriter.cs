using System.IO;

namespace MineSched.Results.IO.V1
{
    /// <summary>
    /// Deals with writing a result value to file.
    /// </summary>
    internal partial class ValueWriter
    {
        /// <summary>
        /// What fetches writing <see cref="Stream"/>s.
        /// </summary>
        private IWritingStreamFetcher streamFetcher;
    }
}
