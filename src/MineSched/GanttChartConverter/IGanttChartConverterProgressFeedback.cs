/*
 * Receives progress, messages, warnings and errors from a conversion as string keys with
 * arguments, and reports whether cancellation was requested.
 */
namespace MineSched.GanttChartConverter
{
    public interface IGanttChartConverterProgressFeedback
    {
        void Start();
        void Update(double percentComplete);
        void End();
        void Message(string key, params string[] args);
        void Warning(string key, params string[] args);
        void Error(string key, params string[] args);
        bool CancelRequested { get; }
    }
}
