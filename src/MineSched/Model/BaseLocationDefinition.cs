/*
 * Abstract base for canvas locations that hold material and have a name. Each one starts at the
 * canvas default location, and subclasses decide what Active means.
 */
using System.Linq.Expressions;
using Diagram;
using MineSched.Util.Localization;

namespace MineSched.Model
{
    /// <inheritdoc cref="CanvasItem"/>
    /// <inheritdoc cref = "IHasImage"/>
    /// <inheritdoc cref = "IMaterialHolder"/>
    /// <inheritdoc cref = "INamedObject"/>
    public abstract class BaseLocationDefinition : CanvasItem, IMaterialHolder, INamedObject, IHasImage
	{
		private string name;

		protected BaseLocationDefinition()
		{
			CanvasLocation = CanvasItem.DefaultLocation;
		}

		#region Name

		/// <summary>
		/// Name of this location
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				var oldName = name;
				var newName = ScheduleDefinition.MakeSafeName(value);
				// The name is stored only after MakeSafeName has cleaned it. The comparison
				// ignores case, so renaming "pit" to "PIT" keeps "pit" and raises no change event.
				if (!string.Equals(oldName, newName, System.StringComparison.CurrentCultureIgnoreCase))
				{
					name = newName;
					FirePropertyChanged("Name");
				}
			}
		}

		#endregion
		public abstract bool Active { get;set; }
    }
}
