/*
 * Declares the graphics-type flags that drawers pass when marking items for redraw. It also
 * declares the view interface, which exposes the scenario, setups, selection and 3D view, and a
 * monitor interface of change callbacks tied to one canvas.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Security;
using MineSched.Logic;
using MineSched.Logic.Development;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Logic.ScheduleSetup;
using MineSched.Util.Localization;
using MineSched.Graphics3D;

namespace MineSched.Graphics
{
	/// <summary>
	/// These are bit flags, so values combine with |. All covers only Entities and Labels, so
	/// UpdateEntities has to be set on its own.
	/// </summary>
	[Flags]
	[NonLocalised]
	public enum GraphicsTypes
	{
		None = 0,
		Entities = 1 << 0,
		Labels = 1 << 1,
		UpdateEntities = 1 << 2,
		All = Entities | Labels
	}

	public interface ICanvasView
	{
		IScenarioReference ScenarioReference { get; }
		IGraphics3D View { get; }
		Scenario Scenario { get; }
		Workflow Workflow { get; }
		DevelopmentSetup DevelopmentSetup { get; }
		FilteredScheduleSetup FilteredScheduleSetup { get; }
		ISelectionList Selection { get; }

		bool IsSelected(IGraphicsEntity entity);
		void RepaintLaterWithAction(Action action);
		IDisposable RetainedSelectionUpdater();
		void UpdateDisplayMenuItems();
		void UpdateSelection();
	}

	public interface ICanvasViewMonitor
	{
		ICanvasView Canvas { get; }
		void OnDisplayOptionChanged(DisplayOptions.Option option);
		void OnDisplayOptionParametersChanged();
		void OnHeadingPropertiesChanged(Heading[] headings);
		void OnFilteredScheduleSetupChanged();
		void OnVisibleSceneChanged();
		void OnHeadingParametersReset();
	}
}
