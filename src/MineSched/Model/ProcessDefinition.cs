/*
 * Describes a process location that owns three lists, its rate rules, factors and calendars, each
 * created empty on first read.
 */
namespace MineSched.Model
{
    public class ProcessDefinition : BaseLocationDefinition, IHasCalendars, INamedObject
    {
        private FixedBindingList<ProcessRateRule> _RateRules;
        private FixedBindingList<ProcessFactor> _Factors;
        private FixedBindingList<Calendar> _Calendars;

        public ProcessDefinition() { }

        /// <summary>
        /// Fixed on: the getter returns true and the setter discards what it is given, so a process
        /// cannot be switched off through Active.
        /// </summary>
        public override bool Active
        {
            get { return true; }
            set { }
        }

        public FixedBindingList<ProcessRateRule> RateRules
        {
            // No setter exists; the list is made on first access and then kept, so callers edit it
            // in place.
            get { return _RateRules ?? (_RateRules = new FixedBindingList<ProcessRateRule>()); }
        }

        public FixedBindingList<ProcessFactor> Factors
        {
            get { return _Factors ?? (_Factors = new FixedBindingList<ProcessFactor>()); }
        }

        public FixedBindingList<Calendar> Calendars
        {
            get
            {
                return _Calendars ?? (_Calendars = new FixedBindingList<Calendar>());
            }
        }

        public override string ToString()
        {
            return string.Format("Process: {0}", Name);
        }
    }
}
