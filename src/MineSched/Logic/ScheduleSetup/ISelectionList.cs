/*
 * Defines a selection list contract: the selected objects, a change event, a refresh call, and a
 * way to apply an object array using a SelectionAction of Set, Add, Subtract or Toggle.
 */
using System;
using MineSched.Util.Localization;

namespace MineSched.Logic.ScheduleSetup {
    public interface ISelectionList {
        event EventHandler SelectionChanged;
        object[] SelectedObjects { get; }

        void SetSelection(object[] value, SelectionAction action);

        void RefreshSelection();
    }

    [NonLocalised]
    public enum SelectionAction {
        Set,
        Add,
        Subtract,
        Toggle
    }
}
