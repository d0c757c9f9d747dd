/*
 * Builds a plain-text error report and a temporary copy of the scenario when an exception is
 * caught. The constructor does all of the work: it captures the scenario's filename and working
 * directory, formats the report through the virtual CreateErrorLogContent, and writes the scenario
 * to a temp file. It then joins the report and any failure notes into one string. WriteLog saves
 * that string, and Dispose releases the temp file. Each report is a sequence of titled blocks
 * assembled by the Block and Subblock helpers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Win32;
using MineSched.Exceptions;
using MineSched.Model;
using MineSched.Model.IO;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using System.Collections.Generic;
using EnvironmentHelper = MineSched.Util.EnvironmentHelper;
using Scenario = MineSched.Model.Scenario;
using System.Windows.Forms;
using MineSched.Reflection;

namespace MineSched.UI.ErrorHandling
{
	public class ErrorLogBuilder : IDisposable
	{
		/// <summary>
		/// SectionDivider frames each block title and the whole report. PartitionDivider, which is
		/// shorter, separates the main report from failure notes gathered in the constructor.
		/// </summary>
		private const string SectionDivider = "--------------------------------------------";
		private const string PartitionDivider = "-----------------";

		private Exception _exception;
		private string _logContent;
		/// <summary>
		/// Temporary file that receives the scenario copy. It is set to null when writing the copy
		/// fails.
		/// </summary>
		private TempFile _ScenarioFilename;
		private string _OriginalScenarioFilename = string.Empty;
		private string _OriginalScenarioWorkingDirectory = string.Empty;


		/// <summary>
		/// Null when the scenario could not be written, so callers must check it before offering
		/// the file.
		/// </summary>
		public string DebugScenarioFilename
		{
			get
			{
				if (_ScenarioFilename == null)
				{
					return null;
				}

				return _ScenarioFilename.Filename;
			}
		}

		public ErrorLogBuilder(Model.Scenario scenario, Exception exception)
			
		{
			_exception = exception;
			_ScenarioFilename = FileTools.GetTempMineSchedFilename();
			
			List<string> partitionParts = new List<string>();
			
			// Reading the scenario's path properties is guarded, so a failure here becomes a note
			// in the log instead of stopping the report.
			try
			{
				if(scenario != null)
				{
					_OriginalScenarioFilename = scenario.Filename;
					_OriginalScenarioWorkingDirectory = (string)scenario.WorkingDirectory;
				}
			}
			
			catch (System.Exception ex)
			{
				// The failure is formatted without a scenario, so this partition has no scenario
				// details. It comes before the main report.
				partitionParts.Add("Failed to get scenario filename and working directory - " + CreateErrorLogContent(null, ex));
			}
			
			// This virtual call runs before any derived constructor body, so an override must not
			// rely on fields its own constructor sets.
			partitionParts.Add(CreateErrorLogContent(scenario, exception));
			
			try
			{
				// The write happens after the report is built, so a failed write only adds a note
				// and leaves the main report intact.
				ScenarioWriter.Write(_ScenarioFilename.Filename, scenario, ScenarioWriter.Options.Default, ScenarioVersion.Current, "SCENARIO_PASSWORD", null, null);
			}
			catch (Exception ex)
			{
				partitionParts.Add("Failed to write scenario file - " + CreateErrorLogContent(null, ex));
				_ScenarioFilename = null;
			}

			// Example: with one read failure and one write failure, three partitions are joined in
			// the order note, report, note. Each adjacent pair is separated by a newline, the
			// short divider and another newline.
			_logContent = string.Join(Environment.NewLine + PartitionDivider + Environment.NewLine, partitionParts.ToArray());
		}

		/// <summary>
		/// Replaces any file already at filename with the text built by the constructor. I/O errors
		/// from File propagate to the caller.
		/// </summary>
		public void WriteLog(string filename)
		{
			if (File.Exists(filename))
			{
				File.Delete(filename);
			}
			
			File.WriteAllText(filename, _logContent);
		}

		#region content

		/// <summary>
		/// Lazily yields the exception and then each inner exception, outermost first. A null
		/// argument yields nothing.
		/// </summary>
		private IEnumerable<Exception> GetAllExceptions(Exception e)
		{
			while (e != null)
			{
				yield return e;
				e = e.InnerException;
			}
		}
		
		/// <summary>
		/// Layout: divider, system block, an optional schedule block, exception block, recent
		/// logging block, and a closing divider.
		/// </summary>
		protected virtual string CreateErrorLogContent(Scenario scenario, Exception caughtException)
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendLine(SectionDivider);

			sb.Append(Block("System information"
				, FetchSystemInformation()
			));

			// This query is lazy, so the exception chain is walked again for Merge and again for
			// Any.
			IEnumerable<MineSchedException> e = GetAllExceptions(caughtException).OfType<MineSchedException>();
			ScheduleContext context = ScheduleContext.Merge(e.Select(x => x.ErrorInfo));
			bool hasScenarioData = scenario != null && scenario.ScheduleDefinition != null;
			bool hasContext = e.Any() && context.HasData;
			
			// The schedule block contains whichever of its two subblocks have data. It is left out
			// when neither has data.
			if (hasScenarioData && hasContext)
			{
				sb.Append(Block("Schedule information"
					, Subblock("Scenario details", FetchScenarioInformation(scenario))
					, Subblock("Error context", FetchScheduleContextInformation(context))
				));
			}
			
			else if (hasScenarioData)
			{
				sb.Append(Block("Schedule information"
					, Subblock("Scenario details", FetchScenarioInformation(scenario))
				));
			}
			
			else if (hasContext)
			{
				sb.Append(Block("Schedule information"
					, Subblock("Error context", FetchScheduleContextInformation(context))
				));
			}
			
			sb.Append(Block("Exception information"
				, Subblock("Exception summary", FetchExceptionSummary(caughtException))
				, Subblock("Exception stack trace", FetchExceptionStackTrace(caughtException))
			));

			sb.Append(Block("Recent logging information"
				, GetRecentLoggingInfo()
			));

			sb.AppendLine(SectionDivider);

			return sb.ToString();
		}

		/// <summary>
		/// Lines that already end in a newline are appended as they are, so no entry gets a doubled
		/// line break. An empty activity list gives an empty string.
		/// </summary>
		protected string GetRecentLoggingInfo()
		{
			StringBuilder sb = new StringBuilder();
			foreach (string s in MSLog.RecentActivity)
			{
				if (s.EndsWith(Environment.NewLine))
				{
					sb.Append(s);
				}
				else
				{
					sb.AppendLine(s);
				}
			}
			return sb.ToString();
		}

		private string FetchSystemInformation()
		{
			StringBuilder sb = new StringBuilder();
			string dotNetConfiguration = String.Empty;

			foreach (var attrib in (Assembly.GetCallingAssembly().GetCustomAttributes(typeof (AssemblyConfigurationAttribute), true)).OfType<AssemblyConfigurationAttribute>())               
			{
				dotNetConfiguration = attrib.Configuration;
			}

			{
				// These lines are not guarded, so a failure here propagates out of the report and
				// out of the constructor that called it.
				ProductInfo productInfo = ProductInfo.FromCallingAssembly ();
				sb.AppendLine(string.Format("{0}: {1}", Resources.MineSched_Version, productInfo.FullVersionWithPlatformString));
				sb.AppendLine(string.Format("{0}: {1}", Resources.MineSched_InstallDir, Path.GetDirectoryName(Application.ExecutablePath)));
				sb.AppendLine(string.Format("{0}: {1}", Resources.Operating_System, EnvironmentHelper.GetWindowsVersion()));
				sb.AppendLine(string.Format("{0}: {1}", Resources.DotNet_Version, EnvironmentHelper.DetectDotNetVersion()));
				sb.AppendLine(string.Format("Current location: {0}", SupportRegions.GetCountry(EnvironmentHelper.GetUserGeoID()).Name));

				// Culture lines are best effort: an exception drops the remaining culture lines
				// but keeps those already appended.
				try
				{
					sb.AppendLine(string.Format(@"Current culture: {0}", System.Threading.Thread.CurrentThread.CurrentCulture.EnglishName));
					sb.AppendLine(string.Format(@"Current UI culture: {0}", System.Threading.Thread.CurrentThread.CurrentUICulture.EnglishName));
					sb.AppendLine(string.Format(@"Culture date format: {0}", DateTime.Now.ToString(System.Threading.Thread.CurrentThread.CurrentCulture)));
					sb.AppendLine(string.Format(@"Culture number format: {0}", 12345678.901M.ToString(System.Threading.Thread.CurrentThread.CurrentCulture)));
				} catch (Exception) { }

				return sb.ToString();
			}
		}

		/// <summary>
		/// Filename and working directory come from the values captured in the constructor, not
		/// from scenario. ScheduleDefinition must be non-null, which the caller checks.
		/// </summary>
		private string FetchScenarioInformation(Scenario scenario)
		{
			StringBuilder sb = new StringBuilder();

			// a user will mostly never know to look for the stuff in the working directory
			// and provide this, so it's not the most helpful thing in the world...
			sb.AppendLine(string.Format("Scenario filename: {0}", _OriginalScenarioFilename));
			sb.AppendLine(string.Format("Scenario working directory: {0}", _OriginalScenarioWorkingDirectory));
			sb.AppendLine();
			sb.AppendLine(string.Format("Scheduling from {0} with {1} periods", scenario.ScheduleDefinition.SchedulingStartDate, scenario.ScheduleDefinition.TotalPeriodCount));
			sb.AppendLine(string.Format("Reschedule range set to {0} -> {1}", scenario.RescheduleStart, scenario.RescheduleEnd));

			return sb.ToString();
		}

		private string FetchScheduleContextInformation(ScheduleContext context)
		{
			StringBuilder sb = new StringBuilder();

			// Categories is always written, even when empty. Every other list is written only when
			// it has at least one entry.
			sb.AppendLine(string.Format("Categories: {0}", string.Join(", ", ScheduleContext.DecomposeCategoryFlags(context.Categories).Select(c => c.ToString()))));

			if (context.Periods.Any()) sb.AppendLine(string.Format(@"Related periods: {0}", string.Join(", ", context.Periods)));
			if (context.Dates.Any()) sb.AppendLine(string.Format(@"Related dates: {0}", string.Join(", ", context.Dates)));

			if (context.Resources.Any()) sb.AppendLine(string.Format(@"Related resources: {0}", string.Join(", ", context.Resources)));
			if (context.Calendars.Any()) sb.AppendLine(string.Format(@"Related calendars: {0}", string.Join(", ", context.Calendars)));
			if (context.ProductionLocations.Any()) sb.AppendLine(string.Format(@"Related production locations: {0}", string.Join(", ", context.ProductionLocations)));
			if (context.DevelopmentLocations.Any()) sb.AppendLine(string.Format(@"Related development locations: {0}", string.Join(", ", context.DevelopmentLocations)));
			if (context.FillLocations.Any()) sb.AppendLine(string.Format(@"Related fill locations: {0}", string.Join(", ", context.FillLocations)));
			if (context.StockpileLocations.Any()) sb.AppendLine(string.Format(@"Related stockpile locations: {0}", string.Join(", ", context.StockpileLocations)));
			if (context.ProcessLocations.Any()) sb.AppendLine(string.Format(@"Related process locations: {0}", string.Join(", ", context.ProcessLocations)));

			if (context.MaterialClasses.Any()) sb.AppendLine(string.Format(@"Related material classes: {0}", string.Join(", ", context.MaterialClasses)));
			if (context.MaterialQualities.Any()) sb.AppendLine(string.Format(@"Related material qualities: {0}", string.Join(", ", context.MaterialQualities)));

			if (context.UserParameters.Any()) sb.AppendLine(string.Format(@"Related user parameters: {0}", string.Join(", ", context.UserParameters)));
			if (context.UserCalculations.Any()) sb.AppendLine(string.Format(@"Related user calculations: {0}", string.Join(", ", context.UserCalculations)));
			if (context.AncillaryActivities.Any()) sb.AppendLine(string.Format(@"Related ancillary activities: {0}", string.Join(", ", context.AncillaryActivities)));

			return sb.ToString();
		}

		private string FetchExceptionSummary(Exception caughtException)
		{
			StringBuilder sb = new StringBuilder();

			// Each inner exception is indented one more space and prefixed with an arrow. For
			// example, an outer "A" with an inner "B" gives "A" and then " -> B".
			int indentLevel = 0;
			foreach (Exception ex in GetAllExceptions(caughtException))
			{
				if (indentLevel > 0)
				{
					for (int i = 0; i < indentLevel; i++)
					{
						sb.Append(" ");
					}
					sb.Append("-> ");
				}

				string message = string.Empty;

				if (ex is Util.Scripting.TclException)
				{
					message = ((Util.Scripting.TclException)ex).TclMessage;
				}
				else
				{
					message = ex.Message;
				}

				// Only '\n' is replaced, so a message stays on one line unless it contains a bare
				// '\r'.
				sb.AppendLine(message.Replace('\n', ' '));

				indentLevel++;
			}


			return sb.ToString();
		}

		private string FetchExceptionStackTrace(Exception caughtException)
		{
			StringBuilder sb = new StringBuilder();

			// The chain is reversed so the innermost exception's trace is printed first and the
			// outermost last.
			foreach (Exception ex in GetAllExceptions(caughtException).Reverse())
			{
				sb.AppendLine(string.Format("An exception was thrown of type {0}", ex.GetType()));
				sb.AppendLine(ex.Message);
				sb.AppendLine("");
				// new StackTrace(ex) captures the frames the exception passed through, not the
				// frames of this method.
				sb.AppendLine(new StackTrace(ex).ToString());
			}

			return sb.ToString();
		}

		private static string Title(string title)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(SectionDivider);
			sb.AppendLine(title + @":");
			sb.AppendLine(SectionDivider);
			return sb.ToString();
		}

		private static string Subtitle(string title)
		{
			// Uses '\n' rather than Environment.NewLine, so subtitle lines end differently from
			// the rest of the report on Windows.
			return string.Format("--{0}--\n", title);
		}

		/// <summary>
		/// Each content string is followed by one extra line break, so adjacent subblocks are
		/// separated by a blank line when the content ends with a newline.
		/// </summary>
		private static string Block(string title, params string[] contents)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(Title(title));
			sb.AppendLine();

			foreach (string content in contents)
			{
				sb.Append(content);
				sb.AppendLine();
			}

			return sb.ToString();
		}

		private static string Subblock(string subtitle, string content)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(Subtitle(subtitle));
			sb.AppendLine();
			sb.Append(content);
			return sb.ToString();
		}


		#endregion

		/// <summary>
		/// Releases the temporary scenario copy. After a failed write the field is null, and
		/// nothing is released here.
		/// </summary>
		public void Dispose()
		{
			if (_ScenarioFilename != null)
			{
				_ScenarioFilename.Dispose();
			}
		}
	}
}
