/*
 * Keeps one current value of T with undo and redo stacks. Push saves the old current for undo and
 * discards any redo, while Undo and Redo move the current value between the two stacks.
 */
using System.Collections.Generic;

namespace MineSched.Logic.Development
{
    public class HistoricalList<T>
    {
        Stack<T> undoHistory = new Stack<T>();
        Stack<T> redoHistory = new Stack<T>();

        T current;
        public T Current { get { return current; } }
        public bool CanUndo
        {
            get { return undoHistory.Count > 0; }
        }

        public bool CanRedo
        {
            get { return redoHistory.Count > 0; }
        }

        public void Push(T newItems)
        {
            // The very first Push also saves the initial default(T), so one Undo after it returns
            // Current to that default.
            undoHistory.Push(current);
            redoHistory.Clear();
            current = newItems;
        }

        public bool Undo()
        {
            if (CanUndo)
            {
                redoHistory.Push(current);
                current = undoHistory.Pop();
                return true;
            }
            return false;
        }

        public bool Redo()
        {
            if (CanRedo)
            {
                undoHistory.Push(current);
                current = redoHistory.Pop();
                return true;
            }
            return false;
        }

        public void Clear()
        {
            undoHistory.Clear();
            redoHistory.Clear();
            current = default(T);
        }

        public void CopyFrom(HistoricalList<T> src)
        {
            // Building a Stack from a Stack enumerates top-first and reverses the order, so the
            // second copy restores the source order without sharing a stack with src.
            undoHistory = new Stack<T>(new Stack<T>(src.undoHistory));
            redoHistory = new Stack<T>(new Stack<T>(src.redoHistory));
            current = src.current;
        }
    }
}
