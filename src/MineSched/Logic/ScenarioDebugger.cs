namespace MineSched.Logic
{
	/// <summary>
	/// debugging stuff for memleaks etc
	/// </summary>
	public static class ScenarioDebugger
	{
		/// <summary>
		/// Both Add overloads are empty, so calls to them have no effect.
		/// </summary>
		internal static void Add(ScenarioReference scenarioReference)
		{
		}

		internal static void Add(ScenarioReferenceWatcher scenarioReferenceWatcher)
		{
		}
	}


}
