/*
 * Event arguments that carry an ApplicationSettings instance, set once in the constructor and
 * exposed read-only.
 */
using System;
using MineSched.Model;

namespace MineSched.Logic
{
	public class SettingsEventArgs : EventArgs
	{
		private ApplicationSettings settings;

		public SettingsEventArgs(ApplicationSettings settings)
		{
			this.settings = settings;
		}

		public ApplicationSettings Settings
		{
			get { return settings; }
		}
	}
}
