using System;
using System.Reactive;

using MineSched.Model;
using MineSched.Model.IO.XML;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.IO;

namespace MineSched.Logic
{
	public class ScenarioReference : IScenarioReference
	{
		/// <summary>
		/// This is just there kepp the initial state of the scenario that was opened. If the scenario was never opened, 
		/// this is null. After changes are saved, it is retaken.
		/// </summary>
		ScenarioSnapshot _Snapshot;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ScenarioReference(ITaskQueue queue, Workflow workflow)
		{
			ScenarioDebugger.Add(this);
			this._TaskQueue = queue;
			this.workflow = workflow;
		}

		/// <summary>
		/// Gets/sets the current scenario.
		/// </summary>
		public Scenario CurrentScenario
		{
			get { return this._CurrentScenario; }
			set
			{

				// Assigning the scenario that is already current does nothing: no events are
				// raised and the snapshot is not retaken.
				if (this._CurrentScenario != value)
				{
					Scenario oldScenario = this._CurrentScenario;
					Scenario newScenario = value;

					// The whole switch runs inside one Workflow.SuspendChanges scope, so the veto,
					// disconnect, connect and snapshot steps all happen while workflow changes are
					// suspended.
					using (this.Workflow.SuspendChanges())
					{
						// tell subscribers to the ScenarioChanging event
						if (this.RaiseScenarioChanging(oldScenario, newScenario))
						{
							// disconnect from old scenario
							if (oldScenario != null)
								this.OnDisconnectScenario(oldScenario, newScenario);

							// set the new scenario
							this._CurrentScenario = newScenario;

							// connect to the new scenario
							if (newScenario != null)
								this.OnConnectScenario(oldScenario, newScenario);

							// take snapshot (i.e. to remember the current state)
							if (this._CurrentScenario != null)
								this.TakeSnapshot();
						}
					}
				}
			}
		}

		/// <summary>
		/// Snapshots the in-memory scenario through serialization.
		/// </summary>
		public void TakeSnapshot()
		{
			this._Snapshot = new ScenarioSnapshot(this.CurrentScenario, WriteOptions.SnapshottingWithRemainingOreBlocks, null);
		}


		public bool IsScenarioModified()
		{
			if (this.CurrentScenario == null)
				return false;
			// A fresh snapshot of the current state is compared with the one taken on open or
			// after saving.
			using (new MemoryArchiveWriter())
			{
				ScenarioSnapshot modified = new ScenarioSnapshot(this.CurrentScenario);
				return !modified.Equals(this._Snapshot);
			}
		}

		public ITaskQueue TaskQueue { get { return _TaskQueue; } }

		public Workflow Workflow { get { return workflow; } }

		/// <summary>
		/// Occurs when the CurrentScenario property is about to change.
		/// </summary>
		public event CurrentScenarioChangingEventHandler CurrentScenarioChanging;
		/// <summary>
		/// Occurs after the current scenario is connected to.
		/// </summary>
		public event EventHandler ConnectScenario;
		/// <summary>
		/// Occurs before the current scenario is disconnected from.
		/// </summary>
		public event EventHandler DisconnectingScenario;
		/// <summary>
		/// Occurs when the current scenario is being disconnected from.
		/// </summary>
		public event EventHandler DisconnectScenario;
		/// <summary>
		/// Occurs when the current scenario saved.
		/// </summary>
		public event EventHandler ScenarioSaving;
		/// <summary>
		/// Occurs the scenario is run.
		/// </summary>
		public event EventHandler<NewScheduleRunEventArgs> NewScheduleRun
		{
			add { _NewScheduleRun += value; }
			remove { _NewScheduleRun -= value; }
		}


		public void OnNewScheduleRun(IObservable<SchedulingRunningEventArgs> sequence)
		{
			if (_NewScheduleRun != null)
				_NewScheduleRun(this, new NewScheduleRunEventArgs { Sequence = sequence });
		}

		/// <summary>
		/// Raises the CurrentScenarioChanging event.
		/// </summary>
		bool RaiseScenarioChanging(Scenario oldScenario, Scenario newScenario)
		{
			if (this.CurrentScenarioChanging != null)
			{
				// All handlers share one args object. The value of Cancel left after the last
				// handler runs decides the outcome.
				CurrentScenarioChangingEventArgs args = new CurrentScenarioChangingEventArgs(oldScenario, newScenario);
				CurrentScenarioChanging(this, args);
				return !args.Cancel;
			}
			// With no subscribers, the switch is always allowed.
			return true;
		}
		/// <summary>
		/// Occurs when another scenario will be connected.
		/// </summary>
		void OnDisconnectScenario(Scenario oldScenario, Scenario newScenario)
		{
			// Both disconnect events fire before the field is reassigned, so their handlers still
			// see the old scenario through CurrentScenario.
			if (this.DisconnectingScenario != null)
				this.DisconnectingScenario(this, EventArgs.Empty);
			if (this.DisconnectScenario != null)
				this.DisconnectScenario(this, EventArgs.Empty);
		}
		/// <summary>
		/// Occurs when another scenario is has been connected.
		/// </summary>
		void OnConnectScenario(Scenario oldScenario, Scenario newScenario)
		{
			// This fires after the field is reassigned, so handlers see the new scenario.
			if (this.ConnectScenario != null)
				this.ConnectScenario(this, EventArgs.Empty);
		}

		public void RaiseScenarioSaving()
		{
			// Nothing is raised when no scenario is open.
			if (this.ScenarioSaving != null && CurrentScenario != null)
				this.ScenarioSaving(this, EventArgs.Empty);
		}


		EventHandler<NewScheduleRunEventArgs> _NewScheduleRun;

		Scenario _CurrentScenario;


		ITaskQueue _TaskQueue;

		readonly Workflow workflow;
	}
}
