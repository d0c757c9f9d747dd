using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.GanttChartConverterImpl.Exceptions;
using MineSched.GanttChartConverter.Schedule;

namespace MineSched.GanttChartConverter.GanttChartConverterImpl
{
	public class GanttChartConverter : IGanttChartConverter
	{
		#region members

		private readonly bool createResources;
		private readonly LevelOfDetail levelOfDetail;

		private bool isUpdateOperation;

		#endregion

		#region constructor

		public GanttChartConverter(bool createResources, LevelOfDetail levelOfDetail)
		{
			this.createResources = createResources;
			this.levelOfDetail = levelOfDetail;
		}

		#endregion

		#region create gantt chart

		public IGanttChart Create(
			ISchedule schedule, 
			IGanttChartFactory ganttChartFactory, 
			CreateGanttChartOptions options,
			IGanttChartConverterProgressFeedback feedback)
		{
			ConverterContext context = null;
			IGanttChart ganttChart = null;
			isUpdateOperation = false;

			// Start feedback
			feedback.Start();
			feedback.Update(0);

			// With name overrides on, duplicate sub-location names within one location would give
			// two tasks the same name. In that case an error is reported and no chart is built, so
			// Create returns null.
			if (CheckForDuplicateSubLocationNames(schedule, options, feedback))
			{
				// Create gantt chart
				if (!feedback.CancelRequested)
				{
					ganttChart = CreateGanttChart(ganttChartFactory, options, feedback);
					context = new ConverterContext(schedule, ganttChart, options, feedback);
					feedback.Update(0.1);
				}

				// Set field names
				if (!feedback.CancelRequested)
				{
					SetFieldNames(context);
					feedback.Update(0.2);
				}

				// Create default calendar plus resource calendars
				if (!feedback.CancelRequested)
				{
					feedback.Message(GanttChartConverterResources.CREATING_CALENDARS);
					CreateOrUpdateCalendars(context);
					feedback.Update(0.3);
				}

				// Create tasks
				if (!feedback.CancelRequested)
				{
					feedback.Message(GanttChartConverterResources.CREATING_TASKS);
					CreateOrUpdateTasks(context);
					feedback.Update(0.5);
				}

				// Create resources
				if (!feedback.CancelRequested)
				{
					feedback.Message(GanttChartConverterResources.CREATING_RESOURCES);
					CreateOrUpdateResources(context);
					feedback.Update(0.7);
				}

				// Assign resources to tasks
				if (!feedback.CancelRequested)
				{
					feedback.Message(GanttChartConverterResources.ASSIGNING_RESOURCES_TO_TASKS);
					AssignResourceRates(context);
					feedback.Update(0.8);
				}

				// Add precedences
				if (!feedback.CancelRequested)
				{
					feedback.Message(GanttChartConverterResources.ADDING_PRECEDENCES);
					AddOrUpdatePrecedences(context);
					feedback.Update(0.9);
				}
			}

			// Report conversion complete
			feedback.Update(1);
			feedback.End();

			return ganttChart;
		}

		#endregion

		#region update gantt chart

		public void Update(
			ISchedule schedule, 
			IGanttChart ganntChart, 
			UpdateGanttChartOptions options,
			IGanttChartConverterProgressFeedback feedback)
		{
			// Start feedback
			feedback.Start();
			feedback.Update(0);

			isUpdateOperation = true;

			// Unlike Create, a duplicate-name failure returns here without ending the feedback.
			if (!CheckForDuplicateSubLocationNames(schedule, options, feedback))
			{
				return;
			}

			feedback.Message(GanttChartConverterResources.UPDATING_GANTT_CHART);

			var context = new ConverterContext(schedule, ganntChart, options, feedback);

			feedback.Update(0.1);

			// Set field names
			if (!feedback.CancelRequested)
			{
				SetFieldNames(context);
				feedback.Update(0.2);
			}

			// Create tasks
			if (!feedback.CancelRequested)
			{
				feedback.Message(GanttChartConverterResources.UPDATING_TASKS);
				CreateOrUpdateTasks(context);
				feedback.Update(0.3);
			}

			// Create default calendar plus resource calendars
			if (!feedback.CancelRequested)
			{
				feedback.Message(GanttChartConverterResources.UPDATING_CALENDARS);
				CreateOrUpdateCalendars(context);
				feedback.Update(0.6);
			}

			// Create resources
			if (!feedback.CancelRequested)
			{
				feedback.Message(GanttChartConverterResources.UPDATING_RESOURCES);
				CreateOrUpdateResources(context);
				feedback.Update(0.7);
			}

			// Assign resources to tasks
			if (!feedback.CancelRequested)
			{
				feedback.Message(GanttChartConverterResources.ASSIGNING_RESOURCES_TO_TASKS);
				AssignResourceRates(context);
				feedback.Update(0.8);
			}

			// Add precedences
			if (!feedback.CancelRequested)
			{
				feedback.Message(GanttChartConverterResources.UPDATING_PRECEDENCES);
				AddOrUpdatePrecedences(context);
				feedback.Update(0.9);
			}

			// Report conversion complete
			feedback.Update(1);
			feedback.End();
		}

		#endregion

		private IGanttChart CreateGanttChart(IGanttChartFactory ganttChartFactory, BaseGanttChartOptions options, IGanttChartConverterProgressFeedback feedback)
		{
			feedback.Message(GanttChartConverterResources.CREATING_GANTT_CHART);

			// Create the base gantt chart object
			var ganttChart = ganttChartFactory.CreateGanttChart();
			ganttChart.Comments = options.Comments;
			// ToArray copies the keywords into the chart.
			ganttChart.Keywords = options.Keywords.ToArray();

			return ganttChart;
		}

		private void SetFieldNames(ConverterContext context)
		{
			foreach (var field in context.Options.MiningMeasureToFields)
			{
				if (field.FieldId.IsNumeric)
				{
					context.GanttChart.SetNumericFieldName(field.FieldId.NumericField, field.FieldName);
				}
				else if (field.FieldId.IsText)
				{
					context.GanttChart.SetTextFieldName(field.FieldId.TextField, field.FieldName);
				}
			}

			foreach (var labelToField in context.Options.LabelToFields)
			{
				context.GanttChart.SetTextFieldName(labelToField.FieldId, labelToField.FieldName);
			}

			foreach (var subLocationDataToField in context.Options.SubLocationDataToFields)
			{
				context.GanttChart.SetTextFieldName(subLocationDataToField.FieldId, subLocationDataToField.FieldName);
			}
		}

		// The context objects allows us to look up tasks from activities
		private class ConverterContext
		{
			public readonly ISchedule Schedule;
			public readonly IGanttChart GanttChart;
			public readonly BaseGanttChartOptions Options;
			public readonly IGanttChartConverterProgressFeedback Feedback;

			public ConverterContext(ISchedule schedule, IGanttChart ganttChart, BaseGanttChartOptions options, IGanttChartConverterProgressFeedback feedback)
			{
				Schedule = schedule;
				GanttChart = ganttChart;
				Options = options;
				Feedback = feedback;
			}

			public class TaskKey
			{
				public TaskKey(ILocation location, ISubLocation subLocation, IActivityType activityType, string taskName)
				{
					ActivityType = activityType;
					Location = location;
					SubLocation = subLocation;
					TaskName = taskName;
				}

				public TaskKey(ILocation location, IActivityType activityType, string taskName)
				{
					ActivityType = activityType;
					Location = location;
					SubLocation = null;
					TaskName = taskName;
				}

				public ILocation Location { get; private set; }
				public ISubLocation SubLocation { get; private set; }
				public IActivityType ActivityType { get; private set; }
				public string TaskName { get; private set; }

				public override string ToString()
				{
					return TaskName;
				}
			}

			private class TaskKeyComparer : IEqualityComparer<TaskKey>
			{
				/// <summary>
				/// Keys are equal when type and location match and the sub-locations match, or when
				/// either side has no sub-location. A location-level key therefore matches every
				/// sub-location key of the same location and type. Hashing uses only TaskName, so
				/// keys that should match must also produce the same task name, or the dictionaries
				/// will never compare them.
				/// </summary>
				public bool Equals(TaskKey x, TaskKey y)
				{
					if (x.ActivityType.Equals(y.ActivityType) && x.Location.Equals(y.Location))
					{
						// Summary task
						if (x.SubLocation == null && y.SubLocation == null)
						{
							return true;
						}

						// Sublocation activity at LevelOfDetail.LocationsOnly
						if (x.SubLocation == null || y.SubLocation == null)
						{
							return true;
						}

						if (x.SubLocation.Equals(y.SubLocation))
						{
							return true;
						}
					}

					return false;
				}

				public int GetHashCode(TaskKey obj)
				{
					// Equal keys must hash alike. Here that holds only because equal keys are
					// built with the same name formatter for the same location, sub-location and
					// type.
					return obj.TaskName.GetHashCode();
				}
			}

			private bool? hasShifts;

			/// <summary>
			/// True when any resource calendar is not exactly one interval covering the whole
			/// schedule. The result is worked out once and cached for the lifetime of the context.
			/// </summary>
			public bool AnyResourcesWithShifts
			{
				get
				{
					if (!hasShifts.HasValue)
					{
						DateTime startDate = Schedule.GetStartDate();
						DateTime endDate = Schedule.GetEndDate();

						foreach (IActivityResource resource in Schedule.Resources.Where(r => r.WorkingTimesCalendar != null))
						{
							int nWorkingTimesCalendars = resource.WorkingTimesCalendar.WorkingTimes.Count();
							if (nWorkingTimesCalendars != 1)
							{
								hasShifts = true;
								break;
							}
							else
							{
								DateInterval interval = resource.WorkingTimesCalendar.WorkingTimes.First();

								if (interval.StartDate != startDate || interval.EndDate != endDate)
								{
									hasShifts = true;
									break;
								}
							}
						}

						if (!hasShifts.HasValue)
						{
							hasShifts = false;
						}
					}

					return hasShifts.Value;
				}
			}

			public readonly Dictionary<TaskKey, ITask> Tasks = new Dictionary<TaskKey, ITask>(new TaskKeyComparer());
			public readonly Dictionary<string, ITask> SummaryTasks = new Dictionary<string, ITask>();

			public readonly Dictionary<string, IWorkResource> WorkResources = new Dictionary<string, IWorkResource>();
			public readonly Dictionary<string, IMaterialResource> MaterialResources = new Dictionary<string, IMaterialResource>();

			public readonly Dictionary<string, ICalendar> Calendars = new Dictionary<string, ICalendar>();
			
			// Default resources prevent the ProgressLine chart breaking when there are no resources assigned to an activity
			public readonly Dictionary<TaskKey, IResource> DefaultResources = new Dictionary<TaskKey, IResource>(new TaskKeyComparer());

			public readonly Dictionary<TaskKey, Dictionary<string, IResource>> TaskResources = new Dictionary<TaskKey, Dictionary<string, IResource>>(new TaskKeyComparer());
			public readonly Dictionary<TaskKey, Dictionary<string, double>> TaskResourceQuantities = new Dictionary<TaskKey, Dictionary<string, double>>(new TaskKeyComparer());
			public readonly Dictionary<TaskKey, DateTime> StartDates = new Dictionary<TaskKey, DateTime>(new TaskKeyComparer());
			public readonly Dictionary<TaskKey, DateTime> EndDates = new Dictionary<TaskKey, DateTime>(new TaskKeyComparer());

			public readonly Dictionary<TaskKey, HashSet<TaskKey>> Precedences = new Dictionary<TaskKey, HashSet<TaskKey>>(new TaskKeyComparer());

			/// <summary>
			/// The first default resource set for a key is kept. Later calls for the same key are
			/// ignored.
			/// </summary>
			public void AddDefaultResource(TaskKey taskKey, IResource resource)
			{
				if (!DefaultResources.ContainsKey(taskKey))
				{
					DefaultResources[taskKey] = resource;
				}
			}

			public void AddMaterialResource(TaskKey taskKey, IMaterialResource resource)
			{
				if (!MaterialResources.ContainsKey(resource.Name))
				{
					MaterialResources.Add(resource.Name, resource);
				}

				AddResource(taskKey, resource);
			}

			/// <summary>
			/// Quantities for the same resource and task key are summed. For example, two
			/// activities of 100 and 50 folded into one key give 150.
			/// </summary>
			public void AddMaterialResourceQuantity(TaskKey taskKey, IMaterialResource resource, double quantity)
			{
				Dictionary<string, double> quantitiesForThisTask;

				if (!TaskResourceQuantities.TryGetValue(taskKey, out quantitiesForThisTask))
				{
					quantitiesForThisTask = new Dictionary<string, double>();
					TaskResourceQuantities.Add(taskKey, quantitiesForThisTask);
				}

				if (!quantitiesForThisTask.ContainsKey(resource.Name))
				{
					quantitiesForThisTask[resource.Name] = quantity;
				}
				else
				{
					quantitiesForThisTask[resource.Name] += quantity;
				}
			}

			public void AddWorkResource(TaskKey taskKey, IWorkResource resource)
			{
				if (!WorkResources.ContainsKey(resource.Name))
				{
					WorkResources.Add(resource.Name, resource);
				}

				AddResource(taskKey, resource);
			}

			/// <summary>
			/// Resources are kept once per name within each task key.
			/// </summary>
			public void AddResource(TaskKey taskKey, IResource resource)
			{
				Dictionary<string, IResource> resourcesForThisTaskKey;

				if (!TaskResources.TryGetValue(taskKey, out resourcesForThisTaskKey))
				{
					resourcesForThisTaskKey = new Dictionary<string, IResource>();
					TaskResources.Add(taskKey, resourcesForThisTaskKey);
				}

				if (!resourcesForThisTaskKey.ContainsKey(resource.Name))
				{
					resourcesForThisTaskKey.Add(resource.Name, resource);
				}
			}

			/// <summary>
			/// Records that the secondary task waits for the primary one. Duplicates are collapsed
			/// by the key comparer.
			/// </summary>
			public void AddPrecedence(TaskKey secondary, TaskKey primary)
			{
				HashSet<TaskKey> primaryTasks;

				if (!Precedences.TryGetValue(secondary, out primaryTasks))
				{
					primaryTasks = new HashSet<TaskKey>(new TaskKeyComparer());
					Precedences.Add(secondary, primaryTasks);
				}

				if (!primaryTasks.Contains(primary))
				{
					primaryTasks.Add(primary);
				}
			}
		}

		/// <summary>
		/// Existing tasks are collapsed to the start of the first period. Their real dates are
		/// written later, in AssignResourceRates, once every activity for the key has been merged.
		/// First() throws if the schedule has no periods.
		/// </summary>
		private static void UpdateGanttChartTaskDates(ConverterContext context, ITask taskGanttChart)
		{
			taskGanttChart.StartDate = context.Schedule.Periods.First().StartDate;
			taskGanttChart.EndDate = context.Schedule.Periods.First().StartDate;
		}

		#region add or update tasks

		private void AddMiningMeasureFieldValues(ConverterContext context, ITask task, IHasMaterialMovement hasMaterialMovement)
		{
			foreach (var field in context.Options.MiningMeasureToFields)
			{
				double quantity = hasMaterialMovement.GetQuantityRemoved(field.Measure, field.MaterialClasses);
				task.AssignValue(field.FieldId, quantity);
			}
		}

		private void AddLabelFieldValues(ConverterContext context, ITask task, IHasLabels hasLabels)
		{
			foreach (var labelToField in context.Options.LabelToFields)
			{
				if (hasLabels.HasLabel(labelToField.LabelName))
				{
					task.SetTextField(labelToField.FieldId, hasLabels.GetLabelValue(labelToField.LabelName));
				}
			}
		}

		private void AddSubLocationDataValues(ConverterContext context, ITask task, ISubLocation subLocation)
		{
			foreach (var subLocationDataToField in context.Options.SubLocationDataToFields)
			{
				if (subLocation.HasTextFieldData(subLocationDataToField.DataName))
				{
					task.SetTextField(subLocationDataToField.FieldId, subLocation.GetTextFieldData(subLocationDataToField.DataName));
				}
			}
		}

		/// <summary>
		/// With SubLocationsWithSummaries, the new task is created as a sub-task of a summary task
		/// per location and activity type. The summary is reused from this run, taken from the
		/// existing chart, or created, in that order. At other detail levels the task is created at
		/// the top level.
		/// </summary>
		private ITask NewSubLocationActivityTask(ConverterContext context, ISubLocationActivity activity, IDictionary<string, ITask> ganttChartTasks)
		{
			ITask ganttChartSublocationActivity;

			if (levelOfDetail == LevelOfDetail.SubLocationsWithSummaries)
			{
				// If there is a top-level summary task for this activity let's use it, otherwise create it
				ITask locationTask;
				var locationTaskName = FormatLocationTaskName(context, activity.SubLocation.Location, activity.Type);

				// A summary task found in the existing chart is registered once and gets its
				// mining measure and label values refreshed.
				if (!context.SummaryTasks.ContainsKey(locationTaskName))
				{
					if (ganttChartTasks.TryGetValue(locationTaskName, out locationTask))
					{
						context.SummaryTasks.Add(locationTask.Name, locationTask);

						if (activity.Type.Equals(context.Schedule.MiningActivityType))
						{
							AddMiningMeasureFieldValues(context, locationTask, activity.SubLocation.Location);
							AddLabelFieldValues(context, locationTask, activity.SubLocation.Location);
						}
					}
				}

				if (!context.SummaryTasks.ContainsKey(locationTaskName))
				{
					locationTask = context.GanttChart.CreateTask();
					locationTask.Name = locationTaskName;

					if (activity.Type.Equals(context.Schedule.MiningActivityType))
					{
						AddMiningMeasureFieldValues(context, locationTask, activity.SubLocation.Location);
						AddLabelFieldValues(context, locationTask, activity.SubLocation.Location);
					}

					context.SummaryTasks.Add(locationTask.Name, locationTask);
				}
				else
				{
					locationTask = context.SummaryTasks[locationTaskName];
				}

				// Add a new task belonging to the query location sub-location
				ganttChartSublocationActivity = locationTask.AddSubTask();
			}
			else
			{
				ganttChartSublocationActivity = context.GanttChart.CreateTask();
			}

			return ganttChartSublocationActivity;
		}

		/// <summary>
		/// Widens the stored span for the key to cover this activity. For example, activities
		/// running 1–3 and 2–5 give 1–5. Only the context is changed here, not the chart task.
		/// </summary>
		private void UpdateTaskDates(ConverterContext context, ConverterContext.TaskKey taskKey, IActivity activity)
		{
			DateTime startDate;

			// Find the earliest start date for this node
			if (!context.StartDates.TryGetValue(taskKey, out startDate))
			{
				startDate = activity.StartDate;
			}
			else
			{
				startDate = context.StartDates[taskKey] < activity.StartDate ? context.StartDates[taskKey] : activity.StartDate;
			}

			context.StartDates[taskKey] = startDate;

			DateTime endDate;

			// Find the latest end date for this node
			if (!context.EndDates.TryGetValue(taskKey, out endDate))
			{
				endDate = activity.EndDate;
			}
			else
			{
				endDate = context.EndDates[taskKey] > activity.EndDate ? context.EndDates[taskKey] : activity.EndDate;
			}

			context.EndDates[taskKey] = endDate;

			// IActivity start and end dates will be set when adding resource assignments
			// Setting them here will cause an oscillating conflict between child tasks and parent node task dates
		}

		/// <summary>
		/// Location activities always map to one task per location and activity type. Repeated
		/// activities with the same key reuse the task and widen its dates.
		/// </summary>
		private void CreateOrUpdateTask(ConverterContext context, ILocationActivity activity, IDictionary<string, ITask> ganttChartTasks)
		{
			bool existing = false;

			string taskName = FormatLocationTaskName(context, activity.Location, activity.Type);
			ConverterContext.TaskKey key = new ConverterContext.TaskKey(activity.Location, activity.Type, taskName);

			ITask ganttChartActivity;

			if (ganttChartTasks.TryGetValue(key.TaskName, out ganttChartActivity))
			{
				existing = true;
			}
			else
			{
				// When the key already has a task from an earlier activity, ganttChartActivity
				// stays null. The key then keeps its first task, and field values are not
				// re-applied.
				if (!context.Tasks.ContainsKey(key))
				{
					ganttChartActivity = context.GanttChart.CreateTask();
					ganttChartActivity.Name = key.TaskName;
				}
			}

			if (ganttChartActivity != null && activity.Type.Equals(context.Schedule.MiningActivityType))
			{
				AddMiningMeasureFieldValues(context, ganttChartActivity, activity.Location);
				AddLabelFieldValues(context, ganttChartActivity, activity.Location);
			}

			if (!context.Tasks.ContainsKey(key))
			{
				context.Tasks.Add(key, ganttChartActivity);
			}

			UpdateTaskDates(context, key, activity);

			if (existing && isUpdateOperation)
			{
				UpdateGanttChartTaskDates(context, ganttChartActivity);
			}

			StorePrecedences(context, key, activity);
		}

		/// <summary>
		/// The key depends on the level of detail. With LocationsOnly, all sub-location activities
		/// of a location fold into the location task. Otherwise each sub-location gets its own
		/// task.
		/// </summary>
		private void CreateOrUpdateTask(ConverterContext context, ISubLocationActivity activity, IDictionary<string, ITask> ganttChartTasks)
		{
			bool existing = false;
			ConverterContext.TaskKey key;

			if (levelOfDetail == LevelOfDetail.LocationsOnly)
			{
				var taskName = FormatLocationTaskName(context, activity.SubLocation.Location, activity.Type);
				key = new ConverterContext.TaskKey(activity.SubLocation.Location, activity.Type, taskName);
			}
			else
			{
				var taskName = FormatSubLocationTaskName(context, activity.SubLocation.Location, activity.SubLocation, activity.Type);
				key = new ConverterContext.TaskKey(activity.SubLocation.Location, activity.SubLocation, activity.Type, taskName);
			}

			ITask ganttChartActivity;

			if (ganttChartTasks.TryGetValue(key.TaskName, out ganttChartActivity))
			{
				existing = true;
			}
			else
			{
				// Only create a new task if no task yet exists
				if (!context.Tasks.ContainsKey(key))
				{
					ganttChartActivity = NewSubLocationActivityTask(context, activity, ganttChartTasks);
					ganttChartActivity.Name = key.TaskName;
				}
			}

			// Mining measure values come from the location when only locations are shown, and from
			// the sub-location otherwise. Labels always come from the location.
			if (ganttChartActivity != null)
			{
				if (activity.Type.Equals(context.Schedule.MiningActivityType))
				{
					if (levelOfDetail == LevelOfDetail.LocationsOnly)
					{
						AddMiningMeasureFieldValues(context, ganttChartActivity, activity.SubLocation.Location);
					}
					else
					{
						AddMiningMeasureFieldValues(context, ganttChartActivity, activity.SubLocation);
					}

					AddLabelFieldValues(context, ganttChartActivity, activity.SubLocation.Location);
				}

				if (levelOfDetail != LevelOfDetail.LocationsOnly)
				{
					AddSubLocationDataValues(context, ganttChartActivity, activity.SubLocation);
				}
			}

			if (!context.Tasks.ContainsKey(key))
			{
				context.Tasks.Add(key, ganttChartActivity);
			}

			UpdateTaskDates(context, key, activity);

			if (existing && isUpdateOperation)
			{
				UpdateGanttChartTaskDates(context, ganttChartActivity);
			}

			StorePrecedences(context, key, activity);
		}

		/// <summary>
		/// First() cannot fail here, because the activity's own location always contains at least
		/// the activity itself.
		/// </summary>
		private static bool IsFirstActivityInLocation(ConverterContext context, ISubLocationActivity activity)
		{
			var location = activity.SubLocation.Location;
			var locationActivities = context.Schedule.SubLocationActivities.Where(a => a.SubLocation.Location.Equals(location)).OrderBy(a => a.StartDate);
			var firstActivity = locationActivities.First();

			return firstActivity.Equals(activity);
		}

		private static bool IsLastActivityInLocation(ConverterContext context, ISubLocationActivity activity)
		{
			var location = activity.SubLocation.Location;
			var locationActivities = context.Schedule.SubLocationActivities.Where(a => a.SubLocation.Location.Equals(location)).OrderBy(a => a.EndDate);
			var lastActivity = locationActivities.Last();

			return lastActivity.Equals(activity);
		}

		/// <summary>
		/// In LocationsOnly mode, only the first sub-location activity of a location (by start
		/// date) records predecessors. A sub-location predecessor is linked only if it is the last
		/// activity of its location (by end date). This avoids links between activities folded into
		/// the same location task. In the other modes every predecessor is linked at its own detail
		/// level.
		/// </summary>
		private void StorePrecedences(ConverterContext context, ConverterContext.TaskKey taskKey, IActivity activity)
		{
			var locationActivity = activity as ILocationActivity;
			var subLocationActivity = activity as ISubLocationActivity;

			// When only locations are shown, the first sub-location activity of a location carries its predecessors
			if (levelOfDetail != LevelOfDetail.LocationsOnly ||
				locationActivity != null ||
				(subLocationActivity != null && IsFirstActivityInLocation(context, subLocationActivity)))
			{
				foreach (var predecessor in activity.PredecessorActivities)
				{
					var predecessorLocationActivity = predecessor as ILocationActivity;
					var predecessorSubLocationActivity = predecessor as ISubLocationActivity;

					if (predecessorLocationActivity != null)
					{
						var taskName = FormatLocationTaskName(context, predecessorLocationActivity.Location, predecessorLocationActivity.Type);
						var predecessorKey = new ConverterContext.TaskKey(predecessorLocationActivity.Location, predecessorLocationActivity.Type, taskName);
						context.AddPrecedence(taskKey, predecessorKey);
					}

					if (predecessorSubLocationActivity != null)
					{
						// When only locations are shown, the last sub-location activity of a location is the predecessor
						if (levelOfDetail != LevelOfDetail.LocationsOnly || IsLastActivityInLocation(context, predecessorSubLocationActivity))
						{
							ConverterContext.TaskKey predecessorKey;

							if (levelOfDetail == LevelOfDetail.LocationsOnly)
							{
								var taskName = FormatLocationTaskName(context, predecessorSubLocationActivity.SubLocation.Location, predecessorSubLocationActivity.Type);
								predecessorKey = new ConverterContext.TaskKey(predecessorSubLocationActivity.SubLocation.Location, predecessorSubLocationActivity.Type, taskName);
							}
							else
							{
								var taskName = FormatSubLocationTaskName(context, predecessorSubLocationActivity.SubLocation.Location, predecessorSubLocationActivity.SubLocation, predecessorSubLocationActivity.Type);
								predecessorKey = new ConverterContext.TaskKey(predecessorSubLocationActivity.SubLocation.Location, predecessorSubLocationActivity.SubLocation, predecessorSubLocationActivity.Type, taskName);
							}

							context.AddPrecedence(taskKey, predecessorKey);
						}
					}
				}
			}
		}

		#endregion
		
		/// <summary>
		/// Existing chart tasks are indexed by name. ToDictionary throws if the chart already holds
		/// two tasks with the same name. Cancellation stops the loop between activities, leaving
		/// the tasks processed so far in place.
		/// </summary>
		private void CreateOrUpdateTasks(ConverterContext context)
		{
			// Creating a linq-to-sql DataContext is time consuming
			// So for task parenting we need a more efficient way to find existing tasks

			Dictionary<string, ITask> ganttChartTasks = context.GanttChart.AllTasks.ToDictionary(task => task.Name);
			
			foreach (var activity in OrderAllActivities(context))
			{
				if (context.Feedback.CancelRequested)
				{
					return;
				}

				var locationActivity = activity as ILocationActivity;
				var subLocationActivity = activity as ISubLocationActivity;

				if (locationActivity != null)
				{
					CreateOrUpdateTask(context, locationActivity, ganttChartTasks);
				}
				else if (subLocationActivity != null)
				{
					CreateOrUpdateTask(context, subLocationActivity, ganttChartTasks);
				}
			}
		}

		/// <summary>
		/// Activities are grouped by location name and activity type name, and groups appear in the
		/// order of their earliest start date. Inside each group, activities run by start date.
		/// This means the first activity seen for a key is its earliest one.
		/// </summary>
		private IEnumerable<IActivity> OrderAllActivities(ConverterContext context)
		{
			var activityGroups =
				from activity in context.Schedule.GetAllActivities()
				let locationActivity = activity as ILocationActivity
				let subLocationActivity = activity as ISubLocationActivity
				let location = locationActivity != null ? locationActivity.Location : subLocationActivity.SubLocation.Location
				let activityType = activity.Type
				orderby activity.StartDate
				group activity by string.Format("{0}_{1}", location.Name, activityType.Name) into activityGroup
				select activityGroup;

			List<IActivity> orderedActivities = new List<IActivity>();

			// Order same-named activities by start date
			foreach (var activityGroup in activityGroups)
			{
				foreach (var activity in activityGroup.OrderBy(a => a.StartDate))
				{
					orderedActivities.Add(activity);
				}
			}

			return orderedActivities;
		}

		/// <summary>
		/// Converts a list of working intervals into per-day shifts on a calendar that starts out
		/// as 24 hours. Days with no interval become holidays. For example, an interval from Mon
		/// 22:00 to Wed 06:00 gives Mon 22:00–24:00, Tue all day, and Wed 00:00–06:00. Intervals
		/// must be in start order, because the walk only moves forward.
		/// </summary>
		private ICalendar CreateCalendar(ConverterContext context, IWorkingTimesCalendar scheduleCalendar, string calendarName)
		{
			// A calendar without any working times is rejected. Callers that allow it must use a
			// 24 hour calendar instead.
			if (scheduleCalendar == null || scheduleCalendar.WorkingTimes == null || !scheduleCalendar.WorkingTimes.Any())
			{
				throw new GanttChartConverterException("Working times should at least define one set of working times");
			}

			// Initialise the calendar as continuous operation
			var ganttChartCalendar = context.GanttChart.Create24HourCalendar(calendarName);

			// Get all of the working times that fall within the schedule date range
			var workingTimes = scheduleCalendar.WorkingTimes.Where(w => w.StartDate <= context.Schedule.GetEndDate()).ToArray();

			// Find the shifts that run 24/7 for the entire schedule
			if (workingTimes.Length == 1 && workingTimes[0].StartDate == context.Schedule.GetStartDate() && workingTimes[0].EndDate == context.Schedule.GetEndDate())
			{
				return ganttChartCalendar;
			}

			// Loop over the KML/XML calendar
			DateTime currentGanttChartDate = context.Schedule.GetStartDate();
			var currentWorkingTimes = new List<Shift>();

			foreach (var workingTime in workingTimes)
			{
				if (context.Feedback.CancelRequested)
				{
					return ganttChartCalendar;
				}

				// Entering a new day first flushes the previous day, either as its shifts or as a
				// holiday. It then marks every skipped day as a holiday. For example, leaving day
				// 3 for an interval starting on day 6 sets day 3 (if empty), then days 4 and 5 as
				// holidays.
				if (currentGanttChartDate != workingTime.StartDate.Date)
				{
					// Working calendars cover a range of dates for 24/7 periods
					// While Gantt Charts allocate a calendar for each day in the range
					// So when the calendar moves to a new range, set the shifts for the previous day

					// Set the shifts for the last day
					if (currentWorkingTimes.Any())
					{
						SetSpecificShiftsIfNecessary(ganttChartCalendar, currentGanttChartDate, currentWorkingTimes);
					}
					else
					{
						// A calendar day with no working times is a holiday in KML/XML
						ganttChartCalendar.SetHoliday(currentGanttChartDate, 1);
					}

					// Move on to the next date
					currentGanttChartDate = currentGanttChartDate.AddDays(1);

					// If there is a gap between the calendar days let's create a holiday for each intervening day
					int nHolidays = (int)(workingTime.StartDate.Date - currentGanttChartDate).TotalDays;

					if (nHolidays > 0)
					{
						ganttChartCalendar.SetHoliday(currentGanttChartDate, nHolidays);
					}

					// Set the current date in the KML/XML calendar
					currentGanttChartDate = workingTime.StartDate.Date;

					// Reset the working hours
					currentWorkingTimes = new List<Shift>();
				}

				// An interval ending on the current day becomes a single shift, and the day stays
				// open for more intervals.
				if (currentGanttChartDate == workingTime.EndDate.Date)
				{
					// The working time ends today, create and add the shift
					var shift = new Shift(workingTime.StartDate.TimeOfDay, workingTime.EndDate.TimeOfDay);
					currentWorkingTimes.Add(shift);
				}
				else if (currentGanttChartDate != workingTime.EndDate.Date)
				{
					// The working time ends some time in the future

					// Create and add a shift for the end of the current day
					var startTime = workingTime.StartDate;
					var midnight = currentGanttChartDate.AddDays(1);
					
					var shift = new Shift(startTime.TimeOfDay, midnight.TimeOfDay);
					currentWorkingTimes.Add(shift);

					// Set the shifts for the current day
					SetSpecificShiftsIfNecessary(ganttChartCalendar, currentGanttChartDate, currentWorkingTimes);

					// Set the current date to midnight
					currentGanttChartDate = midnight;
					
					// Reset the shift counter
					currentWorkingTimes = new List<Shift>();

					// If there are more shifts today, set them until we get to the end date
					var intervalTime = workingTime.EndDate - midnight;

					for (int i = 0; i < (int)intervalTime.TotalDays; i++)
					{
						currentWorkingTimes.Add(Shift.AllDay);

						SetSpecificShiftsIfNecessary(ganttChartCalendar, currentGanttChartDate, currentWorkingTimes);
						currentGanttChartDate = currentGanttChartDate.AddDays(1);
						
						currentWorkingTimes = new List<Shift>();
					}

					// An interval ending exactly at midnight leaves nothing for its last day.
					if (!workingTime.EndDate.IsMidnight())
					{
						// Add the remaining shift
						currentWorkingTimes.Add(new Shift(TimeSpan.Zero, workingTime.EndDate.TimeOfDay));
					}
				}
			}

			// If there are still shifts bring the calendar up to the end date of the GC
			if (currentWorkingTimes.Any())
			{
				SetSpecificShiftsIfNecessary(ganttChartCalendar, currentGanttChartDate, currentWorkingTimes);
			}
			else
			{
				// A calendar day with no working times is a holiday
				ganttChartCalendar.SetHoliday(currentGanttChartDate, 1);
			}

			// If there is a gap between the calendar days let's create a holiday for each intervening day
			currentGanttChartDate = currentGanttChartDate.AddDays(1);

			// Days after the last covered day up to the schedule end become holidays. A negative
			// or zero count adds none.
			int lastHolidays = (int)(context.Schedule.GetEndDate() - currentGanttChartDate).TotalDays;

			if (lastHolidays > 0)
			{
				ganttChartCalendar.SetHoliday(currentGanttChartDate, lastHolidays);
			}
			
			return ganttChartCalendar;
		}

		/// <summary>
		/// A single all-day shift is skipped because it matches the 24 hour base calendar. Any
		/// other shift list replaces that day's working hours.
		/// </summary>
		private static void SetSpecificShiftsIfNecessary(ICalendar calendar, DateTime dateTime, List<Shift> shifts)
		{
			// The gantt chart seems to use a calendar of 24/7 working as the default
			// So not much gained by assigning all week/all day calendars as specific shifts

			if (shifts.Count() == 1)
			{
				if (shifts[0].Equals(Shift.AllDay))
				{
					return;
				}
			}

			calendar.SetSpecificShifts(dateTime, shifts);
		}

		#region resources

		/// <summary>
		/// The sub-location part uses the override text field when it is enabled and not empty,
		/// otherwise the sub-location's own name. For example, Drill_P1 plus B2 gives Drill_P1_B2.
		/// </summary>
		private static string FormatSubLocationTaskName(ConverterContext context, ILocation location, ISubLocation subLocation, IActivityType activityType)
		{
			string subLocationName = string.Empty;

			// Determine the sub-location name
			if (context.Options.OverrideSubLocationNamesWithTextFieldData && 
				subLocation.HasTextFieldData(context.Options.SubLocationNameOverrideTextFieldName))
			{
				subLocationName = subLocation.GetTextFieldData(context.Options.SubLocationNameOverrideTextFieldName);
			}
			
			if (string.IsNullOrEmpty(subLocationName))
			{
				subLocationName = subLocation.Name;
			}

			// Format this into a task name
			var locationTaskName = FormatLocationTaskName(context, location, activityType);

			var subLocationTaskName = string.Format("{0}_{1}", locationTaskName, subLocationName);

			return subLocationTaskName;
		}

		/// <summary>
		/// With no prefix or suffix configured for the type, the name is
		/// &lt;type&gt;_&lt;location&gt;, for example Drill_P1. Otherwise it is prefix + location +
		/// suffix, and the type name is left out.
		/// </summary>
		private static string FormatLocationTaskName(ConverterContext context, ILocation location, IActivityType activityType)
		{
			string taskNamePrefix;

			// Check to see if this activity has any name format directions
			if (!context.Options.ActivityPrefixes.TryGetValue(activityType, out taskNamePrefix))
			{
				taskNamePrefix = string.Empty;
			}

			string taskNameSuffix;

			if (!context.Options.ActivitySuffixes.TryGetValue(activityType, out taskNameSuffix))
			{
				taskNameSuffix = string.Empty;
			}

			if (string.IsNullOrEmpty(taskNamePrefix) && string.IsNullOrEmpty(taskNameSuffix))
			{
				// Default name format <activity name>_<location name>
				taskNamePrefix = string.Format("{0}_", activityType.Name);
			}

			return string.Format("{0}{1}{2}", taskNamePrefix, location.Name, taskNameSuffix);
		}

		#endregion

		#region ganttchart calendars and resources

		/// <summary>
		/// When updating, a calendar that already has the default name is reused rather than
		/// replaced. In every path the default calendar ends up in context.Calendars, which
		/// CreateOrUpdateCalendars relies on.
		/// </summary>
		private void CreateOrUpdateDefaultCalendar(ConverterContext context)
		{
			if (isUpdateOperation)
			{
				// Keep the existing default calendar when updating
				var existingCalendar = context.GanttChart.AllCalendars.FirstOrDefault(p => p.Name == context.Options.DefaultCalendarName);

				if (existingCalendar != null)
				{
					context.Feedback.Message(GanttChartConverterResources.UPDATING_DEFAULT_CALENDAR, context.Options.DefaultCalendarName);
					context.Calendars.Add(existingCalendar.Name, existingCalendar);

					return;
				}
			}

			// Create a default 24/7 calendar
			context.Feedback.Message(GanttChartConverterResources.CREATING_DEFAULT_CALENDAR, context.Options.DefaultCalendarName);

			var resourceCalendar = context.GanttChart.Create24HourCalendar(context.Options.DefaultCalendarName);
			context.Calendars.Add(resourceCalendar.Name, resourceCalendar);
		}

		/// <summary>
		/// When updating, an existing calendar with the resource's name is either deleted and
		/// rebuilt (UpdateCalendars) or reused as it is. A resource without working times gets a 24
		/// hour calendar.
		/// </summary>
		private void CreateOrUpdateResourceCalendar(ConverterContext context, IActivityResource resource)
		{
			string calendarName = context.Options.GetResourceCalendarName(resource);

			if (isUpdateOperation)
			{
				var updateOptions = context.Options as UpdateGanttChartOptions;

				if (updateOptions != null)
				{
					var existingCalendar = context.GanttChart.AllCalendars.FirstOrDefault(p => p.Name == calendarName);

					if (existingCalendar != null)
					{
						if (updateOptions.UpdateCalendars)
						{
							// Replace the existing calendar
							context.Feedback.Message(GanttChartConverterResources.UPDATING_RESOURCE_CALENDAR, resource.Name);
							existingCalendar.Delete();
						}
						else
						{
							// Use the existing calendar
							context.Calendars.Add(existingCalendar.Name, existingCalendar);

							return;
						}
					}
				}
			}

			context.Feedback.Message(GanttChartConverterResources.CREATING_RESOURCE_CALENDAR, resource.Name);

			ICalendar calendar;

			if (resource.WorkingTimesCalendar == null || 
				!resource.WorkingTimesCalendar.WorkingTimes.Any())
			{
				calendar = context.GanttChart.Create24HourCalendar(calendarName);
			}
			else
			{
				calendar = CreateCalendar(context, resource.WorkingTimesCalendar, calendarName);
			}

			context.Calendars.Add(calendar.Name, calendar);
		}

		private void CreateOrUpdateCalendars(ConverterContext context)
		{
			context.GanttChart.StartDate = context.Schedule.GetStartDate();

			// No need to keep resource calendars if we aren't using resources
			CreateOrUpdateDefaultCalendar(context);

			if (createResources)
			{
				foreach (var resource in context.Schedule.Resources)
				{
					if (context.Feedback.CancelRequested)
					{
						return;
					}
					
					CreateOrUpdateResourceCalendar(context, resource);
				}
			}

			// This lookup requires the default calendar to have been registered, even if
			// cancellation stopped the resource loop early.
			context.GanttChart.DefaultCalendar = context.Calendars[context.Options.DefaultCalendarName];
		}

		/// <summary>
		/// The default resource is a material resource named after the activity's default measure.
		/// It is shared with any chart resource of that name, and its quantity is added to the
		/// task's total.
		/// </summary>
		private void CreateOrUpdateDefaultResource(ConverterContext context, ConverterContext.TaskKey taskKey, IActivity activity)
		{
			string measureName = activity.DefaultMeasureName;
			double quantity = activity.DefaultWorkQuantity;
			
			// Resources in the GC belong to many parent tasks, where resources in the schedule activities aren't shared
			IMaterialResource materialResource = context.GanttChart.AllResources.OfType<IMaterialResource>().FirstOrDefault(p => p.Name == measureName);

			if (materialResource == null)
			{
				materialResource = context.GanttChart.AddMaterialResource();
				materialResource.Name = measureName;
			}

			context.AddDefaultResource(taskKey, materialResource);
			context.AddMaterialResource(taskKey, materialResource);
			context.AddMaterialResourceQuantity(taskKey, materialResource, quantity);
		}

		/// <summary>
		/// An existing chart work resource is reused only if its calendar is known in this run.
		/// Otherwise a new work resource is created once per name. It needs a calendar registered
		/// under the resource's calendar name; CreateOrUpdateCalendars makes one for each schedule
		/// resource when createResources is set.
		/// </summary>
		private void CreateOrUpdateAssignedResources(ConverterContext context, ConverterContext.TaskKey taskKey, IActivity activity)
		{
			foreach (IActivityResource activityResource in activity.AssignedResources)
			{
				string calendarName = context.Options.GetResourceCalendarName(activityResource);

				// Try to grab an existing work resource with the activity resource name
				IWorkResource gcResource = context.GanttChart.AllResources.OfType<IWorkResource>().FirstOrDefault(p => p.Name == activityResource.Name);

				// If the resources exist and CreateCalendars is set to false, we don't want to update the resource calendars
				// So just add the resource to the task so the progress lines will show
				if (gcResource != null && context.Calendars.ContainsKey(calendarName))
				{
					gcResource.Calendar = context.Calendars[calendarName];
					context.AddWorkResource(taskKey, gcResource);
				}
				else
				{
					IWorkResource workResource;

					if (!context.WorkResources.TryGetValue(activityResource.Name, out workResource))
					{
						workResource = context.GanttChart.AddWorkResource();
						workResource.Name = activityResource.Name;
						workResource.Calendar = context.Calendars[calendarName];
					}

					context.AddWorkResource(taskKey, workResource);
				}
			}
		}

		/// <summary>
		/// Keys must be built exactly as in the task creation step, or the lookups in
		/// AssignResourceRates will not find them. Activities fall back to the default resource
		/// when resource creation is off or no resources are assigned.
		/// </summary>
		private void CreateOrUpdateResources(ConverterContext context)
		{
			foreach (var activity in context.Schedule.LocationActivities)
			{
				var taskName = FormatLocationTaskName(context, activity.Location, activity.Type);
				var key = new ConverterContext.TaskKey(activity.Location, activity.Type, taskName);

				if (createResources && activity.AssignedResources.Any())
				{
					CreateOrUpdateAssignedResources(context, key, activity);
				}
				else
				{
					CreateOrUpdateDefaultResource(context, key, activity);
				}
			}

			foreach (var activity in context.Schedule.SubLocationActivities)
			{
				ConverterContext.TaskKey key;

				if (levelOfDetail == LevelOfDetail.LocationsOnly)
				{
					var taskName = FormatLocationTaskName(context, activity.SubLocation.Location, activity.Type);
					key = new ConverterContext.TaskKey(activity.SubLocation.Location, activity.Type, taskName);
				}
				else
				{
					var taskName = FormatSubLocationTaskName(context, activity.SubLocation.Location, activity.SubLocation, activity.Type);
					key = new ConverterContext.TaskKey(activity.SubLocation.Location, activity.SubLocation, activity.Type, taskName);
				}

				if (createResources && activity.AssignedResources.Any())
				{
					CreateOrUpdateAssignedResources(context, key, activity);
				}
				else
				{
					CreateOrUpdateDefaultResource(context, key, activity);
				}
			}
		}

		private void AssignResourceRates(ConverterContext context)
		{
			var processedNodes = new List<KeyValuePair<ConverterContext.TaskKey, ITask>>();

			foreach (var kvp in context.Tasks)
			{
				var taskKey = kvp.Key;
				var taskGanttChart = kvp.Value;

				if (isUpdateOperation)
				{
					// When updating, existing assignments are removed so that the rebuilt ones do
					// not add to them.
					var resources = taskGanttChart.AllResourceAssignments;
					foreach (var resource in resources)
					{
						resource.Delete();
					}
				}

				// Every task key must have an entry here. CreateOrUpdateResources runs first and
				// adds either the assigned resources or a default material resource, so no key is
				// left empty.
				var resourcesForTask = context.TaskResources[taskKey];

				foreach (var resource in resourcesForTask.Values)
				{
					var workResource = resource as IWorkResource;
					var materialResource = resource as IMaterialResource;

					if (workResource != null)
					{
						taskGanttChart.AssignResource(workResource);
					}
					else if (materialResource != null)
					{
						var materialResourceAssignment = taskGanttChart.AssignResource(materialResource);
						// This is the total over every activity that shares this task key, summed
						// by AddMaterialResourceQuantity.
						var quantity = context.TaskResourceQuantities[taskKey][materialResource.Name];
						var taskDuration = context.EndDates[taskKey] - context.StartDates[taskKey];

						// Sum duration can be 0 if there's a single activity which has a duration of less than a day
						// Without this guard the sum duration will throw an 'Overflow' exception
						if (quantity > 0 && taskDuration.TotalDays > 0)
						{
							// Spreads the summed quantity evenly over the task span. For example,
							// 300 units over 1.5 days gives 200 per day.
							var consumptionRatePerDay = quantity / taskDuration.TotalDays;
							materialResourceAssignment.ConsumptionRatePerDay = consumptionRatePerDay;
						}
					}
				}

				if (isUpdateOperation)
				{
					taskGanttChart.StartDate = context.StartDates[taskKey];
					taskGanttChart.EndDate = context.EndDates[taskKey];
				}
				else
				{
					// The chart is given the end date before the start date on create and the
					// start date first on update. Keep this order as it is: CheckDateIntegrity
					// below fails the conversion if either date does not end up as stored.
					taskGanttChart.EndDate = context.EndDates[taskKey];
					taskGanttChart.StartDate = context.StartDates[taskKey];
				}

				processedNodes.Add(kvp);
				CheckDateIntegrity(context, processedNodes);
			}
		}

		private void AddOrUpdatePrecedences(ConverterContext context)
		{
			foreach (var kvp in context.Tasks)
			{
				var taskKey = kvp.Key;
				var taskGanttChart = kvp.Value;

				if (isUpdateOperation)
				{
					// When updating, existing links are removed before the new ones are added.
					var dependencies = taskGanttChart.AllPrecedences;
					foreach (var d in dependencies)
					{
						d.Delete();
					}
				}

				if (context.Precedences.ContainsKey(taskKey))
				{
					var predecessorKeys = context.Precedences[taskKey];

					foreach (var predecessorKey in predecessorKeys)
					{
						// A task node may be not exist due to apportionment settings, ie. because it's 'expired'
						// So if this activity's predecessor doesn't exist, we don't add a precedence to the activity
						if (!context.Tasks.ContainsKey(predecessorKey))
						{
							continue;
						}

						var primary = context.Tasks[predecessorKey];

						DateTime t1 = context.StartDates[taskKey];
						DateTime t2 = context.EndDates[predecessorKey];

						// check to see that t1 >= t2 (task dates)
						bool dateCheck = t1 >= t2;

						bool intevalTooSmall = !dateCheck;

						// A successor that starts before its predecessor ends is accepted only
						// inside the date tolerance. Any larger overlap aborts the conversion and
						// reports both task names and dates.
						if (intevalTooSmall && !AreDatesWithinOneMinute(t1, t2))
						{
							// Throw an exception that contains the predecessor + successor task nodes to help the user find their culprits
							throw new IncompatibleDatesForPrecedenceException(primary.Name, taskGanttChart.Name, t2, t1);
						}
						
						// The lag is the gap between the predecessor's end and this task's start.
						// For example, a predecessor ending at 08:00 and a successor starting at
						// 10:00 give a 2 hour delay. A slightly negative gap passes only if it is
						// within the tolerance below.
						var delay = t1 - t2;
						taskGanttChart.AddPrecedence(primary, delay);
					}
				}

				// Adding precedences can move dates in the chart, so every task is checked again
				// after each task's links are added.
				CheckDateIntegrity(context, context.Tasks);
			}
		}

		/// <summary>
		/// Dates are treated as equal when they differ by at most one minute in either direction.
		/// For example, 10:00:00 and 10:00:59 count as equal, but 10:00:00
		/// and 10:01:30 do not.
		/// </summary>
		private static bool AreDatesWithinOneMinute(DateTime date1, DateTime date2)
		{
			if (date1 != date2)
			{
				// Seems the GC can end up with one second date differences, issue probably lies in a date to string conversion
				// So let's check to see the real difference - if > 1 min, we'll investigate
				if (Math.Abs((date1 - date2).TotalMinutes) > 1)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Date checks are skipped when resources are created and any resource works in shifts,
		/// because resource calendars can legitimately move task dates away from the schedule
		/// dates. Otherwise every listed task must match its stored start and end within the
		/// tolerance of AreDatesWithinOneMinute, or conversion stops with
		/// DatesCorruptedDuringConversionException.
		/// </summary>
		private void CheckDateIntegrity(ConverterContext context, IEnumerable<KeyValuePair<ConverterContext.TaskKey, ITask>> tasks)
		{
			if (createResources && context.AnyResourcesWithShifts)
			{
				return;
			}

			foreach (var kvp in tasks)
			{
				var taskKey = kvp.Key;
				var taskGanttChart = kvp.Value;

				if (!AreDatesWithinOneMinute(taskGanttChart.EndDate, context.EndDates[taskKey]))
				{
					throw new DatesCorruptedDuringConversionException(
						taskGanttChart.Name,
						context.EndDates[taskKey],
						taskGanttChart.EndDate,
						"End date corrupted for task '{0}'", taskGanttChart.Name);
				}

				if (!AreDatesWithinOneMinute(taskGanttChart.StartDate, context.StartDates[taskKey]))
				{
					throw new DatesCorruptedDuringConversionException(
						taskGanttChart.Name,
						context.StartDates[taskKey],
						taskGanttChart.StartDate,
						"Start date corrupted for task '{0}'", taskGanttChart.Name);
				}
			}
		}

		/// <summary>
		/// Duplicates are checked per location only. Empty override values are ignored, because
		/// naming then falls back to the sub-location's own name.
		/// </summary>
		private static bool CheckForDuplicateSubLocationNames(ISchedule schedule, BaseGanttChartOptions options, IGanttChartConverterProgressFeedback feedback)
		{
			if (options.OverrideSubLocationNamesWithTextFieldData)
			{
				// Check for duplicate sub-location names within the location hierarchy
				foreach (ILocation location in schedule.Locations)
				{
					Dictionary<string, string> subLocationNames = new Dictionary<string, string>();

					foreach (ISubLocation subLocation in location.SubLocations)
					{
						if (subLocation.HasTextFieldData(options.SubLocationNameOverrideTextFieldName))
						{
							var subLocationName = subLocation.GetTextFieldData(options.SubLocationNameOverrideTextFieldName);

							if (!string.IsNullOrEmpty(subLocationName))
							{
								if (subLocationNames.ContainsKey(subLocationName))
								{
									feedback.Error(GanttChartConverterResources.DUPLICATE_SUBLOCATION_NAME, subLocationName, subLocation.Name, subLocationNames[subLocationName], location.Name);
									return false;
								}

								subLocationNames.Add(subLocationName, subLocation.Name);
							}
						}
					}
				}
			}

			return true;
		}

		#endregion
	}
}
