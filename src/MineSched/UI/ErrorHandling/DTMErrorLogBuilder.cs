/*
 * Builds a reduced error log whose content is only the recent logging activity, instead of the
 * base builder's system, scenario and exception blocks.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Principal;
using MineSched.Model;
using MineSched.Util;
using MineSched.Util.MineSchedTasks;
using Microsoft.Win32;

using EnvironmentHelper = MineSched.Util.EnvironmentHelper;
using Scenario = MineSched.Model.Scenario;

namespace MineSched.UI.ErrorHandling
{
	public class DTMErrorLogBuilder : ErrorLogBuilder
	{
		#region Constructors

		public DTMErrorLogBuilder(Model.Scenario scenario, Exception exception) : 
			base(scenario, exception)
		{
		}

		#endregion

		#region Overloaded Methods

		/// <summary>
		/// The base constructor calls this override for the main report and for each read or write
		/// failure note, so every partition holds only recent logging. The scenario and the
		/// exception are ignored.
		/// </summary>
		protected override string CreateErrorLogContent(Scenario scenario, Exception caughtException)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append (GetRecentLoggingInfo());

			return sb.ToString();
		}

		#endregion
	}
}
