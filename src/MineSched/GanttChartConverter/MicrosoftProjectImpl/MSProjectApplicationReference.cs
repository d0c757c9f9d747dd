using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions;
using Microsoft.Office.Interop.MSProject;
using Application = Microsoft.Office.Interop.MSProject.Application;
// Mono has no COM: the running object table and class registry are those of the Microsoft Project
// stand-in (stubs/MSProject/ComRuntime.cs).
using MSProjectStandIn;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
	public class MSProjectApplicationReference : IDisposable
	{
		public readonly Application Application;

		public static MSProjectApplicationReference EnsureRunningInstance(bool makeVisible)
		{
			var app = GetApplication(makeVisible);
			return new MSProjectApplicationReference(app);
		}

		public static MSProjectApplicationReference StartInstance(bool makeVisible)
		{
			var app = StartApplication(makeVisible);
			return new MSProjectApplicationReference(app);
		}

		public static MSProjectApplicationReference GetRunningInstance()
		{
			try
			{
				var instance = (Application)ComRuntime.GetActiveObject("MSProject.Application");
				return new MSProjectApplicationReference(instance);
			}
			catch (COMException)
			{
				// Returns null when no instance is running, rather than starting one.
				return null;
			}
		}

		private MSProjectApplicationReference(Application application)
		{
			Application = application;
		}

		public void Close(bool saveFile)
		{
			EnsureResponding();
			Application.Quit(saveFile ? PjSaveType.pjSave : PjSaveType.pjDoNotSave);
		}

		public bool IsOpenAndResponding
		{
			get
			{
				// Any COM call fails once the application has exited or stopped answering; reading
				// Projects is used as that probe.
				try
				{
					// Check to see whether the project is still responding...
					var _ = Application.Projects;
				}
				catch (COMException)
				{
					return false;
				}

				return true;
			}
		}



		public IGanttChart CreateGanttChart()
		{
			EnsureResponding();
			var projects = Application.Projects;
			var newProject = projects.Add();

			// For the time being we ignore estimated durations, which
			// prevents MS-Project from modifying/interpreting durations
			newProject.ShowEstimatedDuration = false;

			// Due to the way that MS-Project handles duration calculations,
			// using the defaults of 8 hours per day and 40 hours per week
			// will cause the MS-Project to incorrectly calculate durations.
			// The default calendar of mine operations uses a 24 hour day,
			// and a 7 day working week, and the hours per day and hours per
			// week MS-Project properties must match these in order to produce
			// correct results.
			newProject.HoursPerDay = 24;
			// 24 hours a day, 7 days a week: 7 * 24 = 168 hours, so a week of duration equals
			// seven full calendar days.
			newProject.HoursPerWeek = 7 * 24;

			// As part of ensuring full compatibility, we should ensure the
			// following dates are correct
			newProject.DefaultStartTime = "0:00";
			// Start and finish are both midnight, so a working day runs from one midnight to the
			// next with no break.
			newProject.DefaultFinishTime = "0:00";

			return new MSProjectGanttChart(newProject);
		}

		public IEnumerable<IGanttChart> OpenGanttCharts
		{
			get
			{
				EnsureResponding();
				// The responding check runs when enumeration starts, not when this property is
				// read.
				foreach (Project project in Application.Projects)
				{
					yield return new MSProjectGanttChart(project);
				}
			}
		}

		public IGanttChart ActiveGanttChart
		{
			get
			{
				EnsureResponding();
				return new MSProjectGanttChart(Application.ActiveProject);
			}
			set
			{
				EnsureResponding();
				foreach (Project project in Application.Projects)
				{
					// Plans are matched by name only, so the first open plan with that name is the
					// one activated.
					if (project.Name != value.Name) continue;

					project.Activate();
					return;
				}

				// Reached only when no open plan has the requested name.
				throw new Exceptions.MSProjectException("Project is not open and can not be activated");
			}
		}


		public DisabledUserInterationContext DisableUserInteraction()
		{
			EnsureResponding();
			return new DisabledUserInterationContext(Application);
		}

		public bool Visible
		{
			get
			{
				EnsureResponding();
				return Application.Visible;
			}
			set
			{
				EnsureResponding();
				Application.Visible = value;
			}
		}

		public void ZoomTimescaleToEntireProject()
		{
			EnsureResponding();
			Application.ZoomTimescale(Type.Missing, true);
		}

		public void SetTimescaleNonWorkingFromCalendar(string calendarName)
		{
			EnsureResponding();
			Application.TimescaleNonWorking(Type.Missing, calendarName);
		}

		public void CreateAndApplyTaskTable(string tableName, IEnumerable<string> columnNames)
		{
			EnsureResponding();
			// Copies the built-in Entry table under the new name, and later edits go to the copy.
			Application.TableEdit("Entry", true, true, true, tableName, Type.Missing, Type.Missing, Type.Missing,
								  Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
								  Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			// Each name is appended as a new column in the order given; with no names, the copied
			// table is applied as it is.
			foreach (var columnName in columnNames)
			{
				Application.TableEdit(tableName, true, false, true, Type.Missing, Type.Missing, columnName,
									  Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
									  Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			}

			Application.TableApply(tableName);
		}

		public void EnsureResponding()
		{
			if (!IsOpenAndResponding) throw new MSProjectNotRespondingException();
		}

		/// <summary>
		/// This static function begins by attempting to connect to an active instance of
		/// Microsoft Project, and if a running instance is not found, then a new instance
		/// of Microsoft Project is started.
		/// </summary>
		/// <returns>COM reference to an instance of Microsoft Project that is available to be manipulated</returns>
		private static Application GetApplication(bool makeVisible)
		{
			Application application;

			try
			{
				application = (Application)ComRuntime.GetActiveObject("MSProject.Application");
				if (makeVisible)
				{
					MakeVisible(application);
				}
			}
			catch (COMException)
			{
				application = StartApplication(makeVisible);
			}

			return application;
		}

		private static Application StartApplication(bool makeVisible)
		{
			Application application;

			try
			{
				// Creating by CLSID always starts a new process, unlike GetActiveObject, which
				// only attaches to one already running.
				var msProjectType = ComRuntime.GetTypeFromCLSID(new Guid("36D27C48-A1E8-11D3-BA55-00C04F72F325"));
				application = (Application)Activator.CreateInstance(msProjectType);
				if (makeVisible)
				{
					MakeVisible(application);
				}
			}
			catch (InvalidCastException ex)
			{
				throw new MSProjectNotRespondingException(ex);
			}
			catch (COMException ex)
			{
				// File-not-found and class-not-registered both mean the application is not
				// installed; a rejected call means it is busy; every other COM error is reported
				// as a failure to connect.
				if (ex.ErrorCode == MSPExceptionHelpers.HResult_FileNotFound ||
					ex.ErrorCode == MSPExceptionHelpers.HResult_ClassNotRegistered)
				{
					throw new MSProjectNotFoundException(ex);
				}
				else if (ex.ErrorCode == MSPExceptionHelpers.HResult_CallWasRejectedByCallee)
				{
					throw new MSProjectNotRespondingException(ex);
				}

				throw new MSProjectUnableToConnectException(ex);
			}

			return application;
		}

		private static void MakeVisible(Application app)
		{
			app.Visible = true;
			app.AppMaximize();
		}

		public void Dispose()
		{
			// Disposing quits the application without saving, so unsaved plans are lost; an
			// instance that has already gone away is left alone.
			if (IsOpenAndResponding)
			{
				Close(false);
			}
		}

		/// <summary>
		/// Turns off alerts and screen updating for as long as it lives; disposing restores the
		/// values saved earlier.
		/// </summary>
		public class DisabledUserInterationContext : IDisposable
		{
			private readonly Application application;
			private bool? oldDisplayAlertsValue;
			private bool? oldScreenUpdatingValue;

			public DisabledUserInterationContext(Application application)
			{
				this.application = application;

				DisableUserInteraction();
			}

			public void DisableUserInteraction()
			{
				// The current values are saved first so that RestoreUserInteraction can put back
				// the user's settings, not just switch them on again.
				oldDisplayAlertsValue = application.DisplayAlerts;
				oldScreenUpdatingValue = application.ScreenUpdating;

				application.DisplayAlerts = false;
				application.ScreenUpdating = false;
			}


			public void RestoreUserInteraction()
			{
				// Null only when saving never took place, and in that case the setting is left as
				// it is.
				if (oldDisplayAlertsValue != null)
				{
					application.DisplayAlerts = (bool)oldDisplayAlertsValue;
				}

				if (oldScreenUpdatingValue != null)
				{
					application.ScreenUpdating = (bool)oldScreenUpdatingValue;
				}
			}


			public void Dispose()
			{
				RestoreUserInteraction();
			}
		}
	}
}
