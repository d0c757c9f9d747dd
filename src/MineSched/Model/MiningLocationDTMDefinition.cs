/*
 * Exposes mining locations as a solid-coloured DTM layer whose visibility is read from and written
 * to the Locations flag in the development setup's display options.
 */
using MineSched.Model.Development;
using MineSched.Model.Properties;
using MineSched.Util.Localization;

namespace MineSched.Model
{
	public class MiningLocationDTMDefinition : DTMDefinition
	{
		private readonly DevelopmentSetup setup;

		public MiningLocationDTMDefinition( DevelopmentSetup setup )
		{
			this.setup = setup;

			ColourMode = DTMColourMode.Solid;
			GeometrySource = null;
		}

		public override string DisplayName
		{
            get { return Localizer.Format(() => Resources.MiningLocationDTMDefinition_MiningLocationsTitle); }
		}

		public override bool Visible
		{
			get { return setup.DisplayOptions[ DisplayOptions.Option.Locations ]; }
			set
			{
				if ( setup != null )
				{
					// Comparing before assigning means PropertyChanged for Visible is raised only
					// when the Locations flag actually flips, not when the same value is set
					// again.
					var changed = ( setup.DisplayOptions[ DisplayOptions.Option.Locations ] != value );

					setup.DisplayOptions[ DisplayOptions.Option.Locations ] = value;

					if ( changed )
						RaisePropertyChanged( "Visible" );
				}
			}
		}
	}
}
