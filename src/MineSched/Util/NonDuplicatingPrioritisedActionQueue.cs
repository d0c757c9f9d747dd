/*
 * Collects actions with a priority under a lock and later runs them as one batch. Adding an action
 * already queued moves it to the end with its new priority. ExecuteAll takes and clears a sorted
 * snapshot under the lock, then runs each action outside the lock. The actions run inside an
 * optional disposable context from GetExecutionContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Util
{
  /// <summary>
  /// A queue of actions that can be removed from or added to without running the actions. It ensures elements are unique.
  /// </summary>
  public class NonDuplicatingPrioritisedActionQueue
  {
    public virtual void Add(Action action)
    {
      // Uses ActionPriority.Low as the default priority.
      this.Add(ActionPriority.Low, action);
    }

    public virtual void Add(ActionPriority priority, Action action)
    {
      lock (threadLock)
      {
        // Removing the action first keeps each delegate in the list once; re-adding it moves it to
        // the end.
        Remove(action);

        queuedActions.Add(action);
        queuedActionPriorities[action] = priority;
      }
    }

    public bool Remove(Action action)
    {
      lock (threadLock)
      {
        int index = queuedActions.IndexOf(action);
        if (index >= 0)
        {
          queuedActions.RemoveAt(index);
          return true;
        }
      }
      return false;
    }

    public void ExecuteAll()
    {
      // Actions run outside the lock, so they may queue more actions; those wait for the next
      // ExecuteAll.
      Action[] sortedQueuedActions = PrioritiseAndClearActions();
      if (sortedQueuedActions.Length > 0)
      {
        // The base class returns null, which using accepts and does not dispose.
        using (var context = this.GetExecutionContext())
        {
          foreach (var action in sortedQueuedActions)
          {
            try
            {
              // Catching each exception lets the remaining actions still run.
              action();
            }
            catch (Exception)
            {
            }
          }
        }
      }
    }

    private Action[] PrioritiseAndClearActions()
    {
      lock (threadLock)
      {
        if (queuedActions.Count > 0)
        {
          var indexedActions = queuedActions.Select((a, i) => new { Action = a, Index = i, Priority = queuedActionPriorities[a] }).ToArray();
          // Sorts ascending by priority value and keeps queue order for ties; if A and C share a
          // priority and A was queued first, A runs first.
          var sortedActions = indexedActions.OrderBy(a => a.Priority).ThenBy(a => a.Index).Select(a => a.Action).ToArray();
          queuedActions.Clear();
          queuedActionPriorities.Clear();
          return sortedActions;
        }
      }
      // An empty queue yields an empty array, so ExecuteAll creates no context.
      return new Action[0];
    }

    protected virtual IDisposable GetExecutionContext()
    {
      //use this to let derived classes control the context in which queued actions are executed (e.g. wrap them all in a transaction)
      return null;
    }
  
    protected virtual string FormatExceptionMessage(Exception e)
    {
      return String.Format("Error during execution of queued action - {0}", e);
    }

    private readonly List<Action> queuedActions = new List<Action>();
    private readonly Dictionary<Action, ActionPriority> queuedActionPriorities = new Dictionary<Action, ActionPriority>();
    private readonly object threadLock = new object();
  }
}
