/*
 * Runs script text passed as tcl and returns a string result; disposable.
 */
using System;

namespace MineSched.Util.Scripting
{
    public interface IScriptRunner : IDisposable
    {
        string RunScript(string tcl);
    }
}
