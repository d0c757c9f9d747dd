/*
 * Receives each enum member as a name and object value, between start and finish hooks.
 */
namespace MineSched.Util.Scripting
{
    public interface IEnumAnalyser
    {
        void StartClassProcessing();

        void ProcessEnumValue(string name, object value);

        void FinishClassProcessing();
    }
}
