/*
 * Creates a printable UI element from the given printing settings.
 */
namespace MineSched.UI.Printing
{
    public interface IPrintableUIElementProvider
    {
        IPrintableUIElement CreatePrintableElement(PrintingSettings settings);
    }
}
