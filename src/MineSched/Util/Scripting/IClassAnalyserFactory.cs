/*
 * Builds an IClassAnalyser for the class Type it is given.
 */
using System;

namespace MineSched.Util.Scripting
{
    public interface IClassAnalyserFactory
    {
        IClassAnalyser Create(Type classType);
    }
}
