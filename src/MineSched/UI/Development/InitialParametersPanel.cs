
/*
 * Subclass of ParametersPanel that only calls its parameterless base constructor.
 */
namespace MineSched.UI.Development
{
    public class InitialParametersPanel : ParametersPanel
    {
        public InitialParametersPanel() : base() { }
    }
}
