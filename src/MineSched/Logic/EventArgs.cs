/*
 * Event data for switching the current scenario, carrying the old and new scenario. The changing
 * form derives from CancelEventArgs, so it carries a Cancel flag that handlers can set. The
 * changed form reports a switch that has already happened.
 */
using System;
using System.ComponentModel;
using MineSched.Model;

namespace MineSched.Logic
{
    public class CurrentScenarioChangingEventArgs : CancelEventArgs
    {
        Scenario _OldScenario;
        Scenario _NewScenario;

        public CurrentScenarioChangingEventArgs(Scenario from, Scenario to)
        {
            // The constructor takes the old scenario first and the new one second.
            _OldScenario = from;
            _NewScenario = to;
        }

        public Scenario OldScenario { get { return _OldScenario; } }
        public Scenario NewScenario { get { return _NewScenario; } }
    }
    public class CurrentScenarioChangedEventArgs : EventArgs
    {
        Scenario _NewScenario;
        Scenario _OldScenario;

        /// <summary>
        /// The arguments run old then new, as in the changing event.
        /// </summary>
        public CurrentScenarioChangedEventArgs(Scenario from, Scenario to)
        {
            _OldScenario = from;
            _NewScenario = to;
        }

        public Scenario OldScenario { get { return _OldScenario; } }
        public Scenario NewScenario { get { return _NewScenario; } }
    }
}
