/*
 * Keeps a two-way mapping between scenario objects and engine objects, plus a lookup by scenario
 * object name. Add keeps all three dictionaries in step, and nothing removes entries. Lookups
 * return the default value instead of throwing when a key is absent. Enumeration goes by name, so
 * two scenario objects that share a name show up as one pair.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Util;

namespace MineSched.Logic.ScheduleEngineConverter {

    /// <summary>
    /// A slightly dodgy class to relate Scenario objects to ScheduleEngine objects. 
    /// Uses unique names (% of scenario) to relate the two objects
    /// </summary>
    /// <typeparam name="TScenarioObject">ScenarioObject</typeparam>
    /// <typeparam name="TEngineObject">EngineObject</typeparam>
    internal class ScenarioEngineMap<TScenarioObject, TEngineObject> : IEnumerable<ScenarioEngineMap<TScenarioObject, TEngineObject>.Pair>  
        where TScenarioObject : INamedObject 
        where TEngineObject : class  
    {
        /// <summary>
        /// Immutable record of one mapping, stored in the name index and returned by name lookup
        /// and enumeration.
        /// </summary>
        public class Pair {
            public readonly TScenarioObject ScenarioObject;
            public readonly TEngineObject EngineObject;

            public Pair(TScenarioObject scenarioObject, TEngineObject engineObject) {
                ScenarioObject = scenarioObject;
                EngineObject = engineObject;
            }
        }

        private readonly Dictionary<TScenarioObject, TEngineObject> scenarioToEngine = new Dictionary<TScenarioObject, TEngineObject>();
        /// <summary>
        /// Replacing a scenario object's engine object leaves the old engine object here as a key,
        /// still pointing to that scenario object.
        /// </summary>
        private readonly Dictionary<TEngineObject, TScenarioObject> engineToScenario = new Dictionary<TEngineObject, TScenarioObject>();
        /// <summary>
        /// Keyed by Name, so the last Add for a name wins; with two scenario objects named "A",
        /// ScenarioObjects has two entries but enumeration yields one pair.
        /// </summary>
        private readonly Dictionary<string, Pair> nameToPair = new Dictionary<string, Pair>();

        public void Add(TScenarioObject scenarioObject, TEngineObject engineObject) {
            // A conflicting mapping only logs a warning and is then overwritten. The comparison is
            // by reference because TEngineObject is a class, and a null scenarioObject throws
            // ArgumentNullException from the dictionary lookup.
            if(this[scenarioObject] != null && (this[scenarioObject] != engineObject)) {
                MSLog.Warning("Different engine items mapped to the same scenario item");
            }
            scenarioToEngine[scenarioObject] = engineObject;
            engineToScenario[engineObject] = scenarioObject;
            nameToPair[scenarioObject.Name] = new Pair(scenarioObject,engineObject);
        }

        public bool Contains(TScenarioObject scenarioObject) {
            return scenarioToEngine.ContainsKey(scenarioObject);
        }

        public bool Contains(TEngineObject engineObject) {
            return engineToScenario.ContainsKey(engineObject);
        }

        public bool Contains(string name) {
            return nameToPair.ContainsKey(name);
        }

        public IEnumerable<TScenarioObject> ScenarioObjects {
            get {
                return scenarioToEngine.Keys;
            }
        }

        public IEnumerable<TEngineObject> EngineObjects {
            get {
                return engineToScenario.Keys;
            }
        }

        /// <summary>
        /// Returns null when no pair has that name.
        /// </summary>
        public Pair this[string name] {
            get {
                Pair result;
                nameToPair.TryGetValue(name, out result);
                return result;
            }

        }

        /// <summary>
        /// Returns null when the scenario object is not mapped, which Add relies on to detect
        /// first-time entries.
        /// </summary>
        public TEngineObject this[TScenarioObject scenarioObject] {
            get {
                TEngineObject result;
                scenarioToEngine.TryGetValue(scenarioObject, out result);
                return result;
            }
        }
        /// <summary>
        /// Returns default(TScenarioObject) when the engine object is not mapped.
        /// </summary>
        public TScenarioObject this[TEngineObject scenarioObject] {
            get {
                TScenarioObject result;
                engineToScenario.TryGetValue(scenarioObject, out result);
                return result;
            }
        }

        /// <summary>
        /// Yields one pair per distinct name, in the dictionary's own order.
        /// </summary>
        public IEnumerator<Pair> GetEnumerator() {
            return nameToPair.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return nameToPair.Values.GetEnumerator();
        }     
    }

}
