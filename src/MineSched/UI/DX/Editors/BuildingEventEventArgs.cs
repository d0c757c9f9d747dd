using System.Collections.Generic;
using System.ComponentModel;
using MineSched.Model;

namespace MineSched.UI.DX.Editors
{
	/// <summary>
	/// Asks the owner of a date/event editor for what the event builder needs: the scenario, and
	/// the locations (with the filter that chose them) whose events may be picked. Value is the
	/// event list the builder starts from. Cancel leaves the builder closed.
	/// </summary>
	public class BuildingEventEventArgs : CancelEventArgs
	{
		public Scenario Scenario { get; set; }

		public ItemFilter LocationFilter { get; set; }

		public IEnumerable<INamedObject> Locations { get; set; }

		public EventList Value { get; set; }
	}
}
