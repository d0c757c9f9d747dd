/*
 * Holds a selection as a history of object arrays so it can be undone and redone. SetSelection
 * combines the current array with the given values according to the action. It pushes a new entry
 * and raises SelectionChanged only when the result differs. Undo and Redo raise the event only
 * when the history actually moved.
 */
using System;
using System.Linq;
using MineSched.Model.Development;
using MineSched.Logic.Development;
using MineSched.Util;

namespace MineSched.Logic.ScheduleSetup
{
    public class SelectionWithHistory : ISelectionList
    {
        public event EventHandler SelectionChanged;

        private HistoricalList<Object[]> internalList = new HistoricalList<Object[]>();
        /// <summary>
        /// Shared empty array returned when the history has no current entry, so SelectedObjects
        /// never yields null.
        /// </summary>
        private Object[] emptySelection = new Object[] { };

        public Object[] SelectedObjects
        {
            get
            {
                return internalList.Current ?? emptySelection;
            }
        }

        public Boolean CanUndo
        {
            get
            {
                return internalList.CanUndo;
            }
        }

        public Boolean CanRedo
        {
            get
            {
                return internalList.CanRedo;
            }
        }

        public void Undo()
        {
            if (internalList.Undo())
            {
                OnSelectionChanged();
            }
        }

        public void Redo()
        {
            if (internalList.Redo())
            {
                OnSelectionChanged();
            }
        }

        public void Clear()
        {
            // The event is raised even if the selection was already empty.
            internalList.Clear();

            OnSelectionChanged();
        }

        public void SetSelection(Object[] value, SelectionAction action)
        {
            Object[] newSelection = ApplySelection(SelectedObjects, action, value);

            // SequenceEqual is order-sensitive, so the same items in a different order still count
            // as a change.
            if (!newSelection.SequenceEqual(SelectedObjects))
            {
                internalList.Push(newSelection);

                OnSelectionChanged();
            }
        }

        /// <summary>
        /// Raises the change event without touching the history.
        /// </summary>
        public void RefreshSelection()
        {
            OnSelectionChanged();
        }

        private static Object[] ApplySelection(Object[] oldSelection, SelectionAction action, Object[] value)
        {
            if (value == null)
                value = new object[] { };

            // Null values are dropped, and a null array acts as an empty one.
            Object[] newSelection = value.Where(v => v != null).ToArray();

            if (action == SelectionAction.Add)
                return oldSelection.Union(newSelection).ToArray();
            if (action == SelectionAction.Subtract)
                return oldSelection.Except(newSelection).ToArray();
            if (action == SelectionAction.Toggle)
            {
                // Symmetric difference: old {A,B} with {B,C} gives union {A,B,C} minus {B}, which
                // is {A,C}.
                var intersection = oldSelection.Intersect(newSelection);
                return oldSelection.Union(newSelection).Except(intersection).ToArray();
            }

            // Set, and any action not tested above, replaces the selection outright.
            return newSelection;
        }

        private void OnSelectionChanged()
        {
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }
    }
}
