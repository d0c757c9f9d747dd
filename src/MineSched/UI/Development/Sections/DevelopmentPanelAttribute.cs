/*
 * Marks a class with a fixed Guid Id, parsed from its string argument at construction.
 */
using System;

namespace MineSched.UI.Development.Sections
{
    public class DevelopmentPanelAttribute : Attribute
    {
        public DevelopmentPanelAttribute(string guid)
        {
            Id = new Guid(guid);
        }

        public Guid Id { get; private set; }
    }
}
