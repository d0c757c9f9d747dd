/*
 * Serializable messages, each with a severity, a summary, a detail text and a numeric id taken
 * from a shared static counter at creation. Four subclasses fix the severity as Error,
 * Information, Note or Warning by overriding the abstract Type.
 */
using System;

namespace MineSched.Model.Tasks
{
    [Serializable]
    public abstract class Task
    {
        [MineSched.Util.Localization.NonLocalised]
        public enum TaskType { Information, Warning, Error, Note };

        public Task(TaskType type, string summary, string detail)
        {
            // Each construction takes the next value from the static counter. Ids therefore rise
            // 0, 1, 2 in creation order across all task kinds.
            _id = NextTaskId;

            // _type is stored here, but callers read Type, which comes from each subclass
            // override.
            this._type = type;
            this._summary = summary;
            this._detail = detail;
        }

        private TaskType _type;

        public abstract TaskType Type { get; }

        public string Summary
        {
            get { return _summary; }
            set { _summary = value; }
        }
        private string _summary;

        public string Detail
        {
            get { return _detail; }
            set { _detail = value; }
        }
        private string _detail;

        private int _id = -1;
        public int Id
        {
            get { return _id; }
        }

        private static int nextTaskId = 0;
        /// <summary>
        /// Reading has a side effect: it returns the current value and then advances it. If
        /// nextTaskId is 5, a read returns 5 and leaves 6 for the next one.
        /// </summary>
        public static int NextTaskId
        {
            get 
            {
                var ret = nextTaskId;
                nextTaskId++;

                return ret;
            }
        }
    }

    [Serializable]
    public class ErrorTask : Task
    {
        public ErrorTask(string summary, string detail)
            : base(TaskType.Error, summary, detail)
        {
        }

        public override TaskType Type
        {
            get { return TaskType.Error; }
        }


    }
   
    [Serializable]
    public class InfoTask : Task
    {
        public InfoTask(string summary, string detail)
            : base(TaskType.Information, summary, detail)
        {
        }

        public override TaskType Type
        {
            get { return TaskType.Information; }
        }
    }

    public class TaskManager
    {
    }

    [Serializable]
    public class NoteTask : Task
    {
        public NoteTask(string summary, string detail)
            : base(TaskType.Note, summary, detail)
        {
        }

        public override TaskType Type
        {
            get { return TaskType.Note; }
        }
    }

    [Serializable]
    public class WarningTask : Task
    {
        public WarningTask(string summary, string detail)
            : base(TaskType.Warning, summary, detail)
        {
        }

        public override TaskType Type
        {
            get { return TaskType.Warning; }
        }
    }
}
