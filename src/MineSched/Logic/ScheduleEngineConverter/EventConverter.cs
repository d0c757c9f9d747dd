/*
 * Turns scenario scheduling conditions into engine Precedence objects, all built on one shared
 * ScheduleSetup. A date-or-event object enters through When, which may add a length event and then
 * combines its event list into one precedence with an optional delay. ToPrecedence maps each event
 * by type, resolving its location to mining or fill blocks, tasks, headings or stockpiles through
 * the views given to the constructor. Location-based events whose location resolves to no blocks
 * collapse to schedule start instead of failing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Model.Development;
using MineSched.Results.Helpers.Material;
using MineSched.Util;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;

namespace MineSched.Logic.ScheduleEngineConverter
{
    using ScheduleSetup = MineSched.ScheduleEngine.Public.Scheduling.ScheduleSetup;
    class EventConverter : IEventConverterView
    {
        /// <summary>
        /// Engine setup that produces every precedence returned here, from fixed dates to quantity
        /// and stockpile conditions.
        /// </summary>
        readonly ScheduleSetup ss;

        readonly IScheduleView scheduleView;
        readonly IMiningView miningView;
        readonly IHeadingsView headings;
        readonly IFillView fillView;
        readonly ITaskView taskView;
        readonly IMaterialView materialView;

        public EventConverter(ScheduleSetup ss, IScheduleView scheduleView, IMiningView mining, IHeadingsView headings, IFillView fillView, ITaskView taskView, IMaterialView materialView)
        {
            this.ss = ss;
            this.scheduleView = scheduleView;
            this.miningView = mining;
            this.headings = headings;
            this.fillView = fillView;
            this.taskView = taskView;
            this.materialView = materialView;
        }

        /// <summary>
        /// When the object implements IHasLengthAlong, its LengthAlong is appended as an extra
        /// LENGTH event before the list is combined. DelayDays becomes a TimeSpan, so 2.5 delay
        /// days gives a 2.5-day delay.
        /// </summary>
        public Precedence When(IHasDateOrEvent dateOrEvent, INamedObject defaultLocation)
        {
            EventList eventList = dateOrEvent.EventList;

            if (dateOrEvent is IHasLengthAlong)
            {
                eventList = AddLength(eventList, ((IHasLengthAlong) dateOrEvent).LengthAlong);
            }
            
            return When(eventList, TimeSpan.FromDays((double)dateOrEvent.DelayDays), defaultLocation);
        }

        /// <summary>
        /// With no events, the result is a fixed date of schedule start plus delay, and any delay,
        /// even a negative one, shifts that date. Otherwise all events must occur and only a
        /// positive delay is added after them. For example, events A and B with 2 days give
        /// AndAfter(WhenAll(A, B), 2 days).
        /// </summary>
        public Precedence When(EventList events, TimeSpan delay, INamedObject defaultLocation)
        {
            if (events == null || events.Count == 0)
            {
                return When(ss.ScheduleStart + delay);
            }
            else
            {
                // ToArray forces the lazy conversion here, so an exception from any single event
                // surfaces before WhenAll is called.
                Precedence[] precedences = ToPrecedences(events, defaultLocation).ToArray();

                Precedence lastEvent = ss.WhenAll(precedences);
                if (delay.TotalSeconds > 0)
                {
                    return ss.AndAfter(lastEvent, delay);
                }
                return lastEvent;
            }
        }

        /// <summary>
        /// Lengths below 0.001, including zero and negatives, return the list unchanged. Otherwise
        /// the event is added to the clone, not to the list passed in.
        /// </summary>
        EventList AddLength(EventList dateOrEvent, decimal length)
        {
            // only produce this event if there is some length in it
            if (length >= 0.001M)
            {
                EventList eventList = dateOrEvent.Clone();

                eventList.Events.Add(new SchedulingEvent(SchedulingEventType.QuantityReached)
                                         {
                                             QuantityUnit = "LENGTH",
                                             QuantityValue = length
                                         });

                return eventList;
            }

            return dateOrEvent;
        }

        IEnumerable<Precedence> ToPrecedences(IEnumerable<SchedulingEvent> events, INamedObject defaultLocation)
        {
            foreach (SchedulingEvent e in events)
            {
                yield return ToPrecedence(e, defaultLocation);
            }
        }

        /// <summary>
        /// Maps one event to a precedence by its type; unrecognised types throw
        /// NotImplementedException.
        /// </summary>
        Precedence ToPrecedence(SchedulingEvent e, INamedObject defaultLocation)
        {
            if (e.Type == SchedulingEventType.ScheduleStart)
            {
                return ss.AtStart;
            }
            else if (e.Type == SchedulingEventType.Date)
            {
                return When(e.Date);
            }
            else if (e.Type == SchedulingEventType.PeriodComplete)
            {
                return When(scheduleView.GetPeriodEndDate(e.PeriodNumber));
            }
            else if (e.Type == SchedulingEventType.LocationComplete || e.Type == SchedulingEventType.LocationActivated)
            {
                // A location event whose location resolves to no mining or fill blocks counts as
                // satisfied at schedule start. Passing this check also means subsetOfBlocks below
                // is not null.
                if (!IsDateEventLocationActive(e, defaultLocation))
                {
                    return ss.AtStart;
                }

                ISplittableSubsetOfBlocks subsetOfBlocks = GetEventBlocks(e, defaultLocation);

                ISubsetOfBlocks subsetToUse;
                if (e.LocationElementType == SchedulingEventElementEnum.EventLocationAll)
                {
                    subsetToUse = subsetOfBlocks;
                }
                else if (e.LocationElementType == SchedulingEventElementEnum.EventLocationLevel)
                {
                    subsetToUse = subsetOfBlocks.WithElevation(e.LocationElement);
                }
                else if (e.LocationElementType == SchedulingEventElementEnum.EventLocationIndex || e.LocationElementType == SchedulingEventElementEnum.EventLocationGroup)
                {
                    // Index and group elements both select the group named by the element cast to
                    // int, so an element of 3 selects group "3".
                    subsetToUse = subsetOfBlocks.WithGroup(((int)e.LocationElement).ToString());
                }
                else
                {
                    throw new InvalidOperationException();
                }

                if (e.Type == SchedulingEventType.LocationComplete)
                {
                    return subsetToUse.Finished;
                }
                else if (e.Type == SchedulingEventType.LocationActivated)
                {
                    return subsetToUse.Activated;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
            else if (e.Type == SchedulingEventType.QuantityReached)
            {
                if (!IsDateEventLocationActive(e, defaultLocation))
                {
                    return ss.AtStart;
                }

                TaskSetup task = GetEventLocation(e, defaultLocation);
                Measure measure = materialView.GetQuality(e.QuantityUnit);
                // The target is reduced by the heading's shortening at start and clamped at 0. A
                // length target of 50 with 12 shortening waits for 38; with 60 shortening it waits
                // for 0.
                decimal quantityValue = Math.Max(0m, e.QuantityValue - GetQuantityOffset(defaultLocation, measure));
                Quantity q = Quantity.FromAggregate(Convert.ToDouble(quantityValue), measure);
                return ss.WhenQuantityReached(task, q, materialView.AllMaterials);
            }
            else if (e.Type == SchedulingEventType.QuantityPercentageComplete)
            {
                if (!IsDateEventLocationActive(e, defaultLocation))
                {
                    return ss.AtStart;
                }

                TaskSetup task = GetEventLocation(e, defaultLocation);
                Measure measure = materialView.GetQuality(e.QuantityUnit);
                // The event value is a percentage, so 25 becomes a fraction of 0.25.
                double fraction = Convert.ToDouble(e.QuantityValue / (decimal)100);
                return ss.WhenFractionReached(task, fraction, measure, materialView.AllMaterials);
            }
            else if (e.Type == SchedulingEventType.StockpileEmpty)
            {
                // Only the first task of the first stockpile matching the name is used. No match
                // throws InvalidOperationException, and a task that is not a StockpileTask fails
                // the cast.
                var taskList = taskView.GetTasksForStockpiles(new WildcardFilter(e.LocationName)).ToArray();
                if (taskList.Length == 0 || !taskList[0].Item2.Any())
                {
                    throw new InvalidOperationException("No stockpile task found for event location '" + e.LocationName + "'.");
                }
                StockpileTask stockpileTask = (StockpileTask) taskList[0].Item2.ElementAt(0);

                return stockpileTask.WhenMinimumCapacityReached;
            }
            else if (e.Type == SchedulingEventType.StockpileFull)
            {
                var taskList = taskView.GetTasksForStockpiles(new WildcardFilter(e.LocationName)).ToArray();
                if (taskList.Length == 0 || !taskList[0].Item2.Any())
                {
                    throw new InvalidOperationException("No stockpile task found for event location '" + e.LocationName + "'.");
                }
                StockpileTask stockpileTask = (StockpileTask) taskList[0].Item2.ElementAt(0);

                return stockpileTask.WhenMaximumCapacityReached;
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// A named location is matched as a wildcard; otherwise the default location is matched
        /// exactly, and with neither the result is null. Mining blocks are preferred, and fill
        /// blocks are used only when the mining lookup returns null.
        /// </summary>
        ISplittableSubsetOfBlocks GetEventBlocks(SchedulingEvent e, INamedObject defaultLocation)
        {
            ISplittableSubsetOfBlocks processingBlocks = null;
            ISplittableSubsetOfBlocks materialBlocks = null;

            // if the blocks are directly named, use that, otherwise fall
            // back on the task that is in the event
            if (!string.IsNullOrEmpty(e.LocationName))
            {
                processingBlocks = miningView.GetSubsetOfMiningLocation(
                    new WildcardFilter(e.LocationName)
                    );

                materialBlocks = fillView.GetSubsetOfFillLocation(
                    new WildcardFilter(e.LocationName)
                    );
            }
            else if (defaultLocation != null)
            {
                processingBlocks = miningView.GetSubsetOfMiningLocation(
                    new SpecificItemFilter(defaultLocation));

                materialBlocks = fillView.GetSubsetOfFillLocation(
                    new SpecificItemFilter(defaultLocation));
            }

            return processingBlocks ?? materialBlocks;
        }


        /// <summary>
        /// Tasks are gathered into a set, so one task found twice counts once. The default location
        /// is used only when the event names none, and heading tasks are consulted only if it has
        /// no mining tasks. SingleOrDefault returns null when nothing matches and throws when more
        /// than one distinct task does.
        /// </summary>
        TaskSetup GetEventLocation(SchedulingEvent e, INamedObject defaultLocation)
        {
            HashSet<TaskSetup> taskList = new HashSet<TaskSetup>();

            if (string.IsNullOrEmpty(e.LocationName) && defaultLocation != null)
            {
                // use default location from task
                foreach (var item in taskView.GetMiningTasksForProductionLocations(new SpecificItemFilter(defaultLocation), ProductionLocationType.Any))
                {
                    taskList.Add(item.Item2);
                }

                if (taskList.Count == 0)
                {
                    foreach (var item in taskView.GetTasksForDevelopmentHeadings(new SpecificItemFilter(defaultLocation)))
                    {
                        taskList.Add(item.Item2);
                    }
                }
            }

            if (!string.IsNullOrEmpty(e.LocationName))
            {
                // use location name to find tasks
                foreach (var item in taskView.GetMiningTasksForProductionLocations(new WildcardFilter(e.LocationName), ProductionLocationType.Any))
                {
                    taskList.Add(item.Item2);
                }

                foreach (var item in taskView.GetTasksForDevelopmentHeadings(new WildcardFilter(e.LocationName)))
                {
                    taskList.Add(item.Item2);
                }
            }

            return taskList.SingleOrDefault();
        }

        /// <summary>
        /// A nonzero offset needs a measure that is the StandardMeasure.Length instance by
        /// reference and a heading found for the default location. The offset is then that
        /// heading's shortening at start.
        /// </summary>
        decimal GetQuantityOffset(INamedObject defaultLocation, Measure measure)
        {
            Heading heading = ListTools.SingleOrNothing(headings.GetDevelopmentHeadings(new SpecificItemFilter(defaultLocation)));

            if (ReferenceEquals(StandardMeasure.Length, measure)
                && heading != null)
            {
                return headings.GetShorteningAtStart(heading);
            }
            else
            {
                return 0M;
            }
        }

        /// <summary>
        /// Runs the same block lookup that ToPrecedence repeats afterwards; a null subset marks the
        /// location as inactive.
        /// </summary>
        bool IsDateEventLocationActive(SchedulingEvent e, INamedObject defaultLocation)
        {
            ISplittableSubsetOfBlocks subset = GetEventBlocks(e, defaultLocation);
            
            return subset != null;
        }

        public Precedence When(DateTime date)
        {
            return ss.When(date);
        }

        /// <summary>
        /// Explicit interface member that passes the date-or-event object and default location
        /// straight to When.
        /// </summary>
        Precedence IEventConverterView.GetEvent(HasDateOrEvent dateOrEvent, INamedObject defaultLocation)
        {
            return When(dateOrEvent, defaultLocation);
        }
    }
}
