/*
 * Declares an empty generic class with two type parameters and no members.
 */
namespace MineSched.Logic.ScheduleEngineConverter {

    internal class ScenarioEnginePair<TScenarioObject, TEngineObject> {
    }

}
