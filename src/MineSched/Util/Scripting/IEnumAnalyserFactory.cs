/*
 * Builds an IEnumAnalyser for the enum Type it is given.
 */
using System;

namespace MineSched.Util.Scripting
{
    public interface IEnumAnalyserFactory
    {
        IEnumAnalyser Create(Type enumType);
    }
}
