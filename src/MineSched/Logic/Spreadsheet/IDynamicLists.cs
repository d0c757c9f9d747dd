/*
 * Named string lists, with a callback action that can be registered for each list name.
 */
namespace MineSched.Logic.Spreadsheet {
    public interface IDynamicLists {
        string[] GetList(string name);
        void AddListListener(string name, System.Action action);
    }
}
