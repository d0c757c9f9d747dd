/*
 * Turns each active location constraint that carries a value into a scheduling constraint. The
 * materials, tasks, unit of measure and event are resolved through the injected views, and the
 * result is handed back through the same constraints view's Add. Tasks come from development
 * headings first, then from mining tasks of production locations of any type.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Model;
using MineSched.Results.Helpers;
using MineSched.Results.Types.MaterialTypes;
using MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter
{
	internal class LocationConstraintsConverter
	{
		readonly ILocationConstraintsView locationConstraintsView;
		readonly ITaskView taskView;
		readonly IMaterialView materialView;
		readonly IScheduleView scheduleView;
		readonly IEventConverterView eventView;

		public LocationConstraintsConverter(ILocationConstraintsView locationConstraintsView,
		                                      ITaskView taskView,
		                                      IMaterialView materialView,
		                                      IScheduleView scheduleView,
		                                      IEventConverterView eventView)
		{
			this.locationConstraintsView = locationConstraintsView;
			this.eventView = eventView;
			this.scheduleView = scheduleView;
			this.materialView = materialView;
			this.taskView = taskView;
		}

		public void Go()
		{
			// Constraints that are inactive or have no Value are skipped without any call to the
			// views.
			foreach (var constraint in this.locationConstraintsView.Constraints)
			{
				if (constraint.Active)
				{
					if (constraint.Value != null)
					{
						var materialClass = this.materialView.GetMaterialClasses(constraint.Materials);
						// ToArray runs the lazy GetAllTasks iterator once, so Add receives a fixed
						// array.
						var tasks = this.GetAllTasks(constraint).ToArray();
						// A unit that the material view cannot resolve to a quality falls back to
						// mass.
						var measure = this.materialView.GetQuality(constraint.Unit) ?? StandardMeasure.Mass;
						var value = constraint.Value.Value;
						var constraintEvent = this.eventView.GetEvent(constraint, null);
						this.locationConstraintsView.Add(tasks, materialClass, measure, value, constraintEvent);
					}
				}
			}
		}

	    /// <summary>
	    /// Heading tasks are yielded before location tasks, and only the TaskSetup half of each
	    /// tuple is kept.
	    /// </summary>
	    IEnumerable<TaskSetup> GetAllTasks(GroupLocationConstraintRule constraint)
		{
			foreach (var item in this.taskView.GetTasksForDevelopmentHeadings(constraint.Headings))
			{
				yield return item.Item2;
			}

			foreach (var item in this.taskView.GetMiningTasksForProductionLocations(constraint.Locations, ProductionLocationType.Any))
			{
				yield return item.Item2;
			}
		}
	}
}
