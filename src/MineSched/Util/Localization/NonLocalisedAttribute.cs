/*
 * Marker attribute for enum types; having no members, only its presence matters.
 */
using System;

namespace MineSched.Util.Localization
{
    [AttributeUsage(AttributeTargets.Enum)]
    public class NonLocalisedAttribute : Attribute
    {
    }
}
