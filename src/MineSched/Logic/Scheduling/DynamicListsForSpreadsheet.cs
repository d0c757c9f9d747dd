/*
 * Supplies a spreadsheet with named lists of item names drawn from a ScheduleDefinition, and tells
 * it after a pause when those lists may have changed. Each list name maps to a function that
 * builds the current string array on demand. Most names also map to a factory for an updater that
 * hooks a change event on the underlying collection or object. Change notifications from every
 * updater funnel into DelayAction, which queues the spreadsheet's callback in a set and restarts a
 * two-second one-shot timer; when the timer fires, each queued callback runs once. Dispose stops
 * the timer and unhooks every updater.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Model.Haulage;

namespace MineSched.Logic.Scheduling
{
    /// <summary>
    /// Each instance is tied to one schedule for its lifetime, and listeners registered through
    /// AddListListener stay hooked until Dispose.
    /// </summary>
    class DynamicListsForSpreadsheet : MineSched.Logic.Spreadsheet.IDynamicLists, IDisposable
    {
        /// <summary>
        /// The names accepted by GetList and AddListListener. A duplicate here makes the type fail
        /// to initialise through VerifyDataStructures.
        /// </summary>
        static List<string> listNames = new List<String>() {
            "geological_sources",
            "qualities",
            "aggregate_qualities",
            "mining_locations",
            "collections",
            "mining_and_fill_locations",
            "mining_and_fill_locations_and_stockpiles",
            "mining_locations_and_stockpiles",
            "surface_mining_locations_and_stockpiles",
            "ug_mining_locations_and_stockpiles",
            "locations",
            "processes",
            "material_sources",
            "material_destinations",
            "material_classes",
            "material_model_values",
            "resources",
            "activities",
            "production_parameters",
            "headings",
            "scheduled_items",
            "haulage_routes",
            "heading_profiles"
        };

        /// <summary>
        /// Factories for the change sources behind each list. Several names share one source, so a
        /// listener on locations and one on material_sources both react to any change in
        /// MaterialHolders. A name absent here, such as production_parameters, can be listened to
        /// without error but never signals.
        /// </summary>
        static Dictionary<string, Func<ScheduleDefinition, IListUpdater>> listNameToBindingListFuncMap = 
            new Dictionary<string, Func<ScheduleDefinition, IListUpdater>>() {
                { "geological_sources", (ScheduleDefinition s) => { return new BindingListUpdater(s.GeologicalModels); }  },
                { "qualities", (ScheduleDefinition s) => { return new BindingListUpdater(s.MaterialQualityDefinitions); }  },
                { "aggregate_qualities", (ScheduleDefinition s) => { return new BindingListUpdater(s.MaterialQualityDefinitions); }  },
                { "mining_locations", (ScheduleDefinition s) => { return new BindingListUpdater(s.Locations); }  },
                { "collections", (ScheduleDefinition s) => { return new BindingListUpdater(s.Collections); }  },
                { "mining_and_fill_locations", (ScheduleDefinition s) => { return new BindingListUpdater(s.Locations); }  },
                { "mining_and_fill_locations_and_stockpiles", (ScheduleDefinition s) => { return new BindingListUpdater(s.MaterialHolders); }  },
                { "mining_locations_and_stockpiles", (ScheduleDefinition s) => { return new BindingListUpdater(s.MaterialHolders); }  },
                { "surface_mining_locations_and_stockpiles", (ScheduleDefinition s) => { return new BindingListUpdater(s.MaterialHolders); }  },
                { "ug_mining_locations_and_stockpiles", (ScheduleDefinition s) => { return new BindingListUpdater(s.MaterialHolders); }  },
                { "locations", (ScheduleDefinition s) => { return new BindingListUpdater(s.MaterialHolders); }  },
                { "processes", (ScheduleDefinition s) => { return new BindingListUpdater(s.Processes); }  },
                { "material_sources", (ScheduleDefinition s) => { return new BindingListUpdater(s.MaterialHolders); }  },
                { "material_destinations", (ScheduleDefinition s) => { return new BindingListUpdater(s.MaterialHolders); }  },
                { "material_classes", (ScheduleDefinition s) => { return new BindingListUpdater(s.MaterialClasses); }  },
                { "material_model_values", (ScheduleDefinition s) => { return new BindingListUpdater(s.MaterialClasses); }  },
                { "headings", (ScheduleDefinition s) => { return new PropertyListUpdater(s.DevelopmentSetup.Design, "Headings"); }  },
                { "scheduled_items", (ScheduleDefinition s) => { return new PropertyListUpdater(s.DevelopmentSetup.Design, "ScheduleItems"); } },
                { "resources", (ScheduleDefinition s) => { return new BindingListUpdater(s.MiningResources); } },
                { "activities", (ScheduleDefinition s) => { return new BindingListUpdater(s.ActivitySetup.Activities); } },
                { "haulage_routes", (ScheduleDefinition s) => { return new BindingListUpdater(s.HaulRoutes); } },
                { "heading_profiles", (ScheduleDefinition s) => { return new BindingListUpdater(s.DevelopmentSetup.Design.Profiles); } }
            };

        /// <summary>
        /// Builders for the current contents of each list, run on every GetList call so the result
        /// reflects the schedule at that moment. Filtered lists still listen to their unfiltered
        /// source, so a change that leaves the filtered result the same still triggers the
        /// callback. material_model_values and activities drop repeated strings; the other lists
        /// keep duplicates if two items share a name.
        /// </summary>
        static Dictionary<string, Func<ScheduleDefinition, String[]>> listNameToListRefreshFuncMap =
            new Dictionary<string, Func<ScheduleDefinition, String[]>>() {
                { "geological_sources", (ScheduleDefinition s) => { return s.GeologicalModels.Select(m => m.Name).ToArray(); } },
                { "qualities", (ScheduleDefinition s) => { return s.MaterialQualityDefinitions.Select(q => q.Name).ToArray(); } },
                { "aggregate_qualities", (ScheduleDefinition s) => { return s.MaterialQualityDefinitions.Where(q => q.ReportBy == ValueAggregation.Last).Select(q => q.Name).ToArray(); } },
                { "mining_locations", (ScheduleDefinition s) => { return s.Locations.Where(l => l.LocationType == LocationDefinition.LocationTypes.Mining).Select(l => l.Name).ToArray(); } },
                { "collections", (ScheduleDefinition s) => { return s.Collections.Select(c => c.Name).ToArray(); } },
                { "mining_and_fill_locations", (ScheduleDefinition s) => { return s.Locations.Select(l => l.Name).ToArray(); } },
                { "mining_and_fill_locations_and_stockpiles", (ScheduleDefinition s) => { return s.MaterialHolders.Where(l => !(l is ProcessDefinition) && !(l is MiningLocationsCollection) && !(l is DevelopmentDefinition)).Select(l => l.Name).ToArray(); } },
                { "mining_locations_and_stockpiles", (ScheduleDefinition s) => { return s.MaterialHolders.Where(l => !(l is ProcessDefinition) && !(l is MiningLocationsCollection) && !(l is DevelopmentDefinition) && !MaterialMovementHelper.IsFillLocation(l)).Select(l => l.Name).ToArray(); } },
                { "surface_mining_locations_and_stockpiles", (ScheduleDefinition s) => { return s.SortedSurfaceLocationsAndStockpiles.Select(l => l.Name).ToArray(); } },
                { "ug_mining_locations_and_stockpiles", (ScheduleDefinition s) => { return s.SortedUndergroundMiningLocationsAndStockpiles.Select(l => l.Name).ToArray(); } },
                { "locations", (ScheduleDefinition s) => { return s.MaterialHolders.Select(l => l.Name).ToArray(); } },
                { "processes", (ScheduleDefinition s) => { return s.Processes.Select(p => p.Name).ToArray(); } },
                { "material_sources", (ScheduleDefinition s) => { return MaterialMovementHelper.GetMaterialSources(s).Select(l => l.Name).ToArray(); } },
                { "material_destinations", (ScheduleDefinition s) => { return MaterialMovementHelper.GetMaterialDestinations(s).Select(l => l.Name).ToArray(); } },
                { "material_classes", (ScheduleDefinition s) => { return s.MaterialClasses.Select(c => c.Name).ToArray(); } },
                { "material_model_values", (ScheduleDefinition s) => { return s.MaterialClasses.Select(c => c.ModelValue).Distinct().ToArray(); } },
                { "resources", (ScheduleDefinition s) => { return s.MiningResources.Select(r => r.Name).ToArray(); } },
                { "activities", (ScheduleDefinition s) => { return s.ActivitySetup.Activities.Select(a => a.Name).Distinct().ToArray(); } },
                { "headings", (ScheduleDefinition s) => { return s.DevelopmentSetup.Design.Headings.Select(h => h.Name).ToArray(); } },
                { "scheduled_items", (ScheduleDefinition s) => { return s.DevelopmentSetup.Design.SortedScheduleItemNames.Select(n => n).ToArray(); } },
                { "production_parameters", (ScheduleDefinition s) => { return MineSched.Logic.Parameters.ParametersManager.ProductionParametersList.ToArray(); } },
                { "haulage_routes", (ScheduleDefinition s) => { return s.HaulRoutes.Select(h => h.Name).ToArray(); } },
                { "heading_profiles", (ScheduleDefinition s) => { return s.DevelopmentSetup.Design.Profiles.Select(p => p.Name).ToArray(); } }
            };

        /// <summary>
        /// Static field initialisers run before this body, so both maps exist when checked; any
        /// inconsistency throws here and surfaces as a TypeInitializationException on first use of
        /// the type.
        /// </summary>
        static DynamicListsForSpreadsheet()
        {
            VerifyDataStructures();
        }

        ScheduleDefinition schedule;
        /// <summary>
        /// Set while DelayedTimer_Elapsed is running callbacks, so DelayAction re-arms the timer
        /// afterwards instead of starting it mid-run.
        /// </summary>
        bool executingTimer = false;
        bool needToRestartTimer = false;
        Timer delayedTimer;
        /// <summary>
        /// Holds every updater created by AddListListener so Dispose can detach it; a name gets one
        /// entry per registration.
        /// </summary>
        Dictionary<string, List<IListUpdater>> listNameToHandlersMap;

        /// <summary>
        /// Used as a set of pending callbacks; the bool value is never read. Each listener passes
        /// the same delegate instance on every change, so many changes to one list queue its
        /// callback only once per batch.
        /// </summary>
        Dictionary<Action, bool> delayedActions = new Dictionary<Action, bool>();

        /// <summary>
        /// Updaters later hold the collection instances this schedule returns at registration time,
        /// not whatever its properties return afterwards.
        /// </summary>
        public DynamicListsForSpreadsheet(ScheduleDefinition def)
        {
            this.schedule = def;
            SetupTimer();
            listNameToHandlersMap = new Dictionary<string, List<IListUpdater>>();
        }

        public static IEnumerable<string> AllListNames
        {
            get { return listNames; }
        }

        public static bool IsValidName(string name)
        {
            return listNames.Contains(name);
        }

        // Sanity check - make sure that everything is consistent.
        public static void VerifyDataStructures()
        {
            if (listNames.Count() != listNames.Distinct().Count())
            {
                throw new Exception("listNames contains duplicates.");
            }

            if (listNameToBindingListFuncMap.Keys.Any(name => !listNames.Contains(name)))
            {
                throw new Exception("listNameToBindingListFuncMap contains unknown list name.");
            }

            // There is no equivalent check for listNameToBindingListFuncMap because it's not a complete list.

            if (listNameToListRefreshFuncMap.Count() != listNames.Count() ||
                listNameToListRefreshFuncMap.Keys.Distinct().Except(listNames).Count() > 0)
            {
                throw new Exception("listNameToListRefreshFuncMap keys do not exactly match the valid list names.");
            }
        }

        public String[] GetList(string name)
        {
            if (IsValidName(name))
            {
                // A missing schedule or scenario yields an empty array instead of running a
                // builder that reads from it.
                if (this.schedule == null || this.schedule.Scenario == null)
                {
                    return new String[] { };
                }

                return listNameToListRefreshFuncMap[name](schedule);
            }

            throw new Exception("Unknown list");
        }

        /// <summary>
        /// Each call creates a fresh updater, even for a name and action already registered, and
        /// all of them stay hooked until Dispose.
        /// </summary>
        public void AddListListener(string name, Action action)
        {
            if (IsValidName(name) == true)
            {
                if (listNameToBindingListFuncMap.ContainsKey(name))
                {
                    var updater = listNameToBindingListFuncMap[name](schedule);
                    // The source event only feeds the debounce queue, so action runs on the
                    // timer's thread about two seconds after the last change rather than inside
                    // the event itself.
                    updater.ListChanged += (s, e) => {
                        DelayAction(action);
                    };

                    if (!listNameToHandlersMap.ContainsKey(name))
                    {
                        listNameToHandlersMap[name] = new List<IListUpdater>();
                    }

                    listNameToHandlersMap[name].Add(updater);
                }
            }
            else
            {
                throw new Exception("Unknown list");
            }
        }

        /// <summary>
        /// Common shape over the two kinds of change source, so AddListListener and Dispose can
        /// treat them alike.
        /// </summary>
        private interface IListUpdater
        {
            EventHandler ListChanged { get; set; }
            void Detach();
        }

        /// <summary>
        /// Forwards every ListChanged event of an IBindingList, whatever its ListChangedType,
        /// including edits that leave the item names unchanged.
        /// </summary>
        private class BindingListUpdater : IListUpdater
        {
            IBindingList bindingList;
            ListChangedEventHandler listChangedHandler;

            public EventHandler ListChanged { get; set; }

            public BindingListUpdater(IBindingList bindingList)
            {
                this.bindingList = bindingList;
                // The lambda reads ListChanged at each event, so a handler assigned after
                // construction, as AddListListener does, is still reached.
                listChangedHandler = (s, args) => { ListChanged(s, args); };
                this.bindingList.ListChanged += listChangedHandler;
            }

            public void Detach()
            {
                bindingList.ListChanged -= listChangedHandler;
            }

            ~BindingListUpdater()
            {
                bindingList.ListChanged -= listChangedHandler;
            }
        }

        /// <summary>
        /// Watches one named property of an object rather than a collection, so only a
        /// PropertyChanged event naming that property, such as Headings on the development design,
        /// is forwarded.
        /// </summary>
        private class PropertyListUpdater : IListUpdater
        {
            INotifyPropertyChanged npc;
            string propertyName;
            PropertyChangedEventHandler propertyChangedHandler;

            public EventHandler ListChanged { get; set; }

            public void PropertyListener(object sender, PropertyChangedEventArgs args)
            {
                if (args.PropertyName == propertyName)
                {
                    ListChanged(sender, args);
                }
            }

            public PropertyListUpdater(INotifyPropertyChanged npc, string propertyName)
            {
                this.npc = npc;
                this.propertyName = propertyName;
                propertyChangedHandler = new PropertyChangedEventHandler(PropertyListener);
                this.npc.PropertyChanged += propertyChangedHandler;
            }

            public void Detach()
            {
                npc.PropertyChanged -= propertyChangedHandler;
            }

            ~PropertyListUpdater()
            {
                npc.PropertyChanged -= propertyChangedHandler;
            }
        }

        /// <summary>
        /// The timer is stopped and disposed first, so callbacks still queued in delayedActions are
        /// never run; detaching then stops the source objects from raising into these updaters.
        /// </summary>
        public void Dispose()
        {
            DisposeTimer();
            foreach (var updaters in listNameToHandlersMap.Values)
            {
                foreach (var updater in updaters)
                {
                    updater.Detach();
                }
            }
            listNameToHandlersMap.Clear();
        }

        private void SetupTimer()
        {
            // One-shot two-second delay: with AutoReset false each Start gives at most one
            // Elapsed, and the Elapsed handler decides whether to start again.
            delayedTimer = new Timer(2000);
            delayedTimer.Elapsed += DelayedTimer_Elapsed;
            delayedTimer.AutoReset = false;
        }

        private void DisposeTimer()
        {
            delayedTimer.Stop();
            delayedTimer.Elapsed -= DelayedTimer_Elapsed;
            delayedTimer.Dispose();
        }

        object threadLock = new object();

        /// <summary>
        /// With no SynchronizingObject set, this runs on a thread-pool thread. It takes a snapshot
        /// of the queued callbacks under the lock and clears the queue, then runs them outside the
        /// lock, so a callback that causes another change can queue through DelayAction without
        /// blocking.
        /// </summary>
        private void DelayedTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            executingTimer = true;
            delayedTimer.Stop();

            IEnumerable<Action> actions;
            lock (threadLock)
            {
                actions = delayedActions.Keys.ToArray();
                delayedActions.Clear();
            }

            foreach (var action in actions)
            {
                action();
            }

            // A change that arrived while callbacks ran only set needToRestartTimer; starting the
            // timer here gives that change its own two-second delay.
            lock (threadLock)
            {
                if (needToRestartTimer)
                {
                    needToRestartTimer = false;
                    this.delayedTimer.Start();
                }
                executingTimer = false;
            }
        }

        /// <summary>
        /// Debounces changes: each one stops and restarts the timer, so a burst of changes runs the
        /// callbacks once. For example, changes at 0 s, 1 s and 1.5 s each reset the countdown, and
        /// the queued callback runs once at about 3.5 s.
        /// </summary>
        private void DelayAction(Action action)
        {
            // Stopping before the later Start makes the countdown begin again from the full two
            // seconds.
            delayedTimer.Stop();

            lock (this.threadLock)
            {
                if (!delayedActions.ContainsKey(action))
                {
                    delayedActions.Add(action, true);
                }

                if (!executingTimer)
                {
                    this.delayedTimer.Start();
                }
                else
                {
                    needToRestartTimer = true;
                }
            }
        }
    }
}
