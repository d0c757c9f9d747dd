/*
 * Holds a fixed version hash constant on the partial V1 reader class.
 */
using MineSched.Exceptions; 
using MineSched.Reflection;


namespace MineSched.Results.IO
{
    namespace V1
    {
        internal partial class ValueReader
        {
            /// <summary>
            /// As a const, its value is copied into callers when they compile.
            /// </summary>
            public const string VersionHash = "71D4AC0C4BF6FF0771C6BB6FB9ACF91D"; 
        }
    }
}
