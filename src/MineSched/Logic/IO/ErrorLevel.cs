/*
 * Three levels with implicit values: Error is 0, Warning 1 and Info 2.
 */
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.Logic.IO
{
    public enum ErrorLevel { Error, Warning, Info }
}
