namespace MineSched.Model.Development
{
	/// <summary>
	/// A planned transition (eg heading, trench, conveyor) from one location node(eg plan, section) and another
	/// </summary>
	public interface ISequence
	{
		bool Active { get; set; }

		ISequenceNode Primary { get; set; }

		/// <summary>
		/// Primary and secondary distances are measured along each node from its own start.
		/// </summary>
		double PrimaryDistanceAlong { get; set; }

		/// <summary>
		/// Delay in days applied between the two nodes of the sequence.
		/// </summary>
		double DelayDays { get; set; }

		ISequenceNode Secondary { get; set; }

		double SecondaryDistanceAlong { get; set; }

		/// <summary>
		/// Read-only identifier used to tell sequences apart.
		/// </summary>
		string Key { get; }
	}
}
