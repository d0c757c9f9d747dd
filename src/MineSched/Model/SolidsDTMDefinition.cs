/*
 * Presents wall solids as a DTM layer whose Visible property maps directly onto the WallSolids
 * flag of the development setup's display options.
 */
using MineSched.Model.Development;
using MineSched.Model.Properties;
using MineSched.Util.Localization;


namespace MineSched.Model
{
	internal class SolidsDTMDefinition : DTMDefinition
	{
		private readonly DevelopmentSetup setup;

		public SolidsDTMDefinition( DevelopmentSetup setup )
		{
			this.setup = setup;

			GeometrySource = null;
		}

		public override string DisplayName
		{
			get { return Localizer.Format( () => Resources.SolidsDTMDefinition_SolidsTitle ); }
		}

		public override bool Visible
		{
			get { return setup.DisplayOptions[ DisplayOptions.Option.WallSolids ]; }
			set
			{
				if ( setup != null )
				{
					// The prior value is captured so that a Visible notification fires only when
					// the WallSolids flag really changes, not on repeated sets.
					var changed = ( setup.DisplayOptions[ DisplayOptions.Option.WallSolids ] != value );

					setup.DisplayOptions[ DisplayOptions.Option.WallSolids ] = value;

					if ( changed )
						RaisePropertyChanged( "Visible" );
				}
			}
		}
	}
}
