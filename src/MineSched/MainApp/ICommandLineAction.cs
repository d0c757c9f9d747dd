/*
 * Common shape of the command-line tools that ConsoleCommands runs in turn.
 */
namespace MineSched.MainApp
{
    internal interface ICommandLineAction
    {
        void Execute();
    }
}
