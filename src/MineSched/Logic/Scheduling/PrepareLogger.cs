/*
 * Carries the list of files involved when parameter preparation fails, and adapts an
 * IProgressFeedback so reading progress appears as a sub-task line. That line is a count followed
 * by a readable, pluralised form of the type name. Only the start of reading updates the sub-task;
 * DoneReading does nothing.
 */
using System;
using System.Text;
using MineSched.Results.IO;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Logic.Scheduling
{
    public class PrepareParametersException : Exception
    {
        private string[] _Files;

        public PrepareParametersException(string[] files)
            : base("Error preparing parameters")
        {
            _Files = files;
        }

        public string[] Files
        {
            get { return _Files; }
        }
    }

    public class ProgressWrapper : IReadingProgress
    {
        private readonly IProgressFeedback progress;

        public ProgressWrapper(IProgressFeedback progress)
        {
            this.progress = progress;
        }

        public void StartReading(Type type, int count)
        {
            // For example, a count of 1200 for a type named StockPile becomes "1,200 Stock piles";
            // N0 groups thousands per the current culture.
            progress.SubTask = string.Format("{0:N0} {1}", count, GetFriendlyName(type, count));
        }

        private static string GetFriendlyName(Type Type, int count)
        {
            StringBuilder sb = new StringBuilder();
            // Each capital after the first character becomes a space plus its lower-case letter,
            // while the first letter keeps its case.
            foreach (char c in Type.Name)
            {
                if (char.ToLower(c) != c && sb.Length > 0)
                {
                    sb.Append(" ");
                    sb.Append(char.ToLower(c));
                }
                else
                {
                    sb.Append(c);
                }
            }
            // Pluralises only when the count isn't 1 and the name doesn't already end in 's', so
            // Category with count 0 gives "Categories".
            if ((count != 1) && (sb.Length > 0) && (sb[sb.Length - 1] != 's'))
            {
                if (sb[sb.Length - 1] == 'y')
                {
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append("ies");
                }
                else
                {
                    sb.Append("s");
                }
            }
            return sb.ToString();
        }

        public void DoneReading(Type type)
        {
        }
    }
}
