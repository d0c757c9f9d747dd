namespace MineSched.Engine.Model
{	
	/// <summary>
	/// A named route whose geometry is referenced by polyline URI.
	/// </summary>
	public class HaulageRoute
	{
		/// <value> The name of the haulage route. </value>
		public string Name;

		public string PolylineURI;
	}
}
