/*
 * Choices for a row: added or removed, with or without swell, or ignored.
 */
namespace MineSched.PublishResults.CustomReports
{
    public enum HowToIncludeRow { AddWithSwell, AddNoSwell, AddWithSwellAndRemoveNoSwell, RemoveNoSwell, Ignore };
}
