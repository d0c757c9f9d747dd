/*
 * Vertical ordering choice: bottom to top or top to bottom.
 */
namespace MineSched.Results.Types.MiningMethodTypes
{
    public enum VerticalDirection
    {
        BottomToTop, 
        TopToBottom
    }
}
