/*
 * Base for producers of animation objects that push each object to observers through a Reactive
 * subject. Subclasses implement GenerateAnimationObjects and emit objects via OnNext; Generate
 * runs that and then signals completion, or passes any exception on as an error. Observers should
 * subscribe before Generate, since a plain Subject does not replay earlier notifications.
 */
using System;
using System.Reactive.Subjects;
using MineSched.Logic.Scheduling;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Results.Tables;
using MineSched.Results3D;
using MineSched.Util.MineSchedTasks;

namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
	abstract class AnimationObjectGenerator : IObservable<AnimationObject>
	{
		protected readonly IScheduleResultsReader results;
		protected readonly IProgressFeedback progress;
		private readonly Subject<AnimationObject> animationObjectsSubject = new Subject<AnimationObject>();
		/// <summary>
		/// Static, so one instance is shared by every generator and subclass.
		/// </summary>
		protected static readonly Smidgen SmallestVolumeSmidgen = new Smidgen(1e-6);

		public AnimationObjectGenerator(Scenario scenario, IScheduleResultsReader results,
		                                ITaskQueue taskQueue, IProgressFeedback progress)
		{
			CurrentScenario = scenario;
			this.results = results;
			TaskQueue = taskQueue;
			this.progress = progress;
		}

		protected Scenario CurrentScenario { get; private set; }

		protected ITaskQueue TaskQueue { get; private set; }

		protected ScheduleDefinition CurrentSchedule
		{
			get { return CurrentScenario.ScheduleDefinition; }
		}

		protected string TempPath
		{
			get
			{
				// Each read calls EnsureTrashPath again for the scenario's "Visualisation" folder.
				return SchedulingHelper.EnsureTrashPath(CurrentScenario, "Visualisation");
			}
		}

		protected IScheduleResultsReader Results
		{
			get
			{
				return results;
			}
		}

		public IDisposable Subscribe(IObserver<AnimationObject> observer)
		{
			return animationObjectsSubject.Subscribe(observer);
		}

		protected abstract void GenerateAnimationObjects();

		public void Generate()
		{
			try
			{
				GenerateAnimationObjects();
				// Reached only if generation returns normally; a thrown exception skips this and
				// goes to OnError instead.
				animationObjectsSubject.OnCompleted();
			}
			catch (Exception ex)
			{
				animationObjectsSubject.OnError(ex);
			}
		}

		protected void OnNext(AnimationObject o)
		{
			animationObjectsSubject.OnNext(o);
		}
	}
}
