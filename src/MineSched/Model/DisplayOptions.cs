/*
 * Stores show or hide flags for a fixed set of display options and standard parameters, plus a
 * list of chosen user-defined parameter definitions, and raises DisplayOptionsChanged whenever one
 * of them changes. Flags live in two dictionaries where a missing key reads as hidden. The
 * constructor creates the maps and then applies the defaults through ResetDisplayOptions. The
 * Option indexer keeps wall outlines and wall solids exclusive, but calling SetDisplayed directly
 * skips that rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.Model
{
	public class DisplayOptions
	{
		#region Option Enum

		/// <summary>
		/// AllDisplayOptions is read from this enum, so a new member joins that list at once;
		/// members have no explicit values, so inserting one shifts the numbers of those after it.
		/// </summary>
		[NonLocalised]
		public enum Option 
		{ 
			Centrelines, 
			HeadingNames, 
			Directions, 
			WallOutlines, 
			WallSolids,
			Parameters,
			StartPoints,
			ParameterChanges,
			TrackingDates,
			Connections,
			Precedences,
			HeadingResources,
			HeadingRates,
			HeadingPriorities,
			RateChanges,
			DTMLayers,
			Locations,
			LocationNames,
			LocationResources,
			LocationRates,
			LocationPriorities,
			GraphicalSequenceObjects,
			GraphicalSequenceNumbers,
			GraphicalSequenceStringNumbers,
			HaulLines,
			HaulLineNames,
			HaulageResults,
			DTM,
			HeadingParameter,
			ParameterLabel,
			FilteredLabels,
			ProductionRate,
			UserDefinedParameters,
			StartingPriority,
			StrategicResource,
			PriorityChanges,
			ParameterValues,
			LevelHeadings,
			DTMTriangulation,
			DesignHeadings,
			HeadingGeometry,
			ResourcesOnMeshSolid,
			ResourcesOnClearance,
			DigPolygons,
			RelativeParameters,
			Profiles,
			Mesh,
			Grid,
			Axes,
			UserParameters,
			ProfileNames,
			TrueSurfaceRulers,
			BackplaneOffsetAnnotations,
			BackplaneOffsetVariation,
			BoreholeAssays,
			GeologicalContacts,
			DisplayFullHeadings,
			DisplayDots,
			ShowDots,
			ShowData,
			ShowLoadingCosts,
			ShowHeadings,
			ShowHaulage,
			ShowHeadingDetails,
			None,
			Task,
			Unit,
			ShutdownSingleResource,
			Outage,
			TraceElements,
			ElementNumbers,
			Numbers,
			Links,
			GroupHeadingConstraints,
			ConveyorRouting,
			Multiplexers,
			ShutdownGroup,
			ShutdownResource,
			RealMachines,
			Roadways,
			Drains,
			Features,
			ActualsHeadings,
			TrackedActuals,
			DesignTheoretical,
			ProductionTheoretical,
			OffProductionTheoretical,
			TargetRoadway,
			TargetQuantity,
			AreaOfInterest,
			VarianceColours,
			ThemesOnActuals,
			ActualRoadways,
			OutOfMiningArea,
			DesignCubes,
			DesignData,
			DesignDataLabels,
			DumpingNodes,
			LoadingNodes,
			Velocities,
			ShowScheduleGrid,
			VisibilityPanel,
			ZoomToScheduleArea,
			ZoomToSelectionArea,
			ZoomToFilteredArea,
			ZoomToCurrentTime,
			FilterPanel,
		}
		/// <summary>
		/// Each member has its own flag in standardParamStatusMap, and any flag set to true makes
		/// HasDisplayedParameters true.
		/// </summary>
		public enum StandardParameter 
		{
			Width,
			Height,
			Density,
			Profile,
			Model,
		}
		#endregion

		/// <summary>
		/// A missing key and an explicit false both read as hidden. They differ only in that the
		/// first SetDisplayed on a missing key always raises an event, even when it sets false.
		/// </summary>
		private readonly Dictionary<Option, bool> displayedOptionsMap;
		private readonly Dictionary<StandardParameter, bool> standardParamStatusMap;
		/// <summary>
		/// May hold null; the public getter replaces it with an empty array.
		/// </summary>
		private UserDefinedParameterDefinition[] displayedOptionalParameters;

		/// <summary>
		/// The maps must exist before ResetDisplayOptions runs, because it clears and writes to
		/// them.
		/// </summary>
		public DisplayOptions()
		{
			displayedOptionsMap = new Dictionary<Option, bool>();
			standardParamStatusMap = new Dictionary<StandardParameter, bool>();
			ResetDisplayOptions();
		}

		#region Events
		/// <summary>
		/// Raised once per stored change. The args carry the changed Option, the changed
		/// StandardParameter, or the new optional parameter array.
		/// </summary>
		public event EventHandler<DisplayOptionsChangedArgs> DisplayOptionsChanged;
		#endregion

        public static IEnumerable<Option> AllDisplayOptions { get { return (Option[])Enum.GetValues(typeof(Option)); } }
        /// <summary>
        /// Both lists are built from the enums on each access, so new members appear here without
        /// further edits.
        /// </summary>
        public static IEnumerable<StandardParameter> AllStandardParameters { get { return (StandardParameter[])Enum.GetValues(typeof(StandardParameter)); } }

		public UserDefinedParameterDefinition[] DisplayedOptionalParameters
		{
            get
            {
                // Null is stored internally but callers always get an array, so the setter treats
                // null and empty as equal and raises nothing.
                return displayedOptionalParameters ?? new UserDefinedParameterDefinition[0];
            }
			set
			{
				// SequenceEqual compares elements in order using default equality. The same
				// definitions in a different order therefore count as a change and raise the
				// event.
				if (!DisplayedOptionalParameters.SequenceEqual(value ?? new UserDefinedParameterDefinition[0]))
				{
					displayedOptionalParameters = value;
					OnOptionalParametersChanged();
				}
			}
		}

        public bool HasDisplayedParameters
        {
            get
            {
                // True if any standard parameter is on or at least one optional definition is
                // chosen; options in displayedOptionsMap play no part.
                return standardParamStatusMap.Values.Any(v => v)
                        || DisplayedOptionalParameters.Any();
            }
        }

		#region Option Property accessors
		public bool IsDisplayed(Option option)
		{
			// Options never set read as hidden.
			return displayedOptionsMap.ContainsKey(option) ? displayedOptionsMap[option] : false;
		}
		public void SetDisplayed(Option option, bool displayed)
		{
			// The event fires only on an actual change or the first assignment of an option.
			if (!displayedOptionsMap.ContainsKey(option) || displayedOptionsMap[option] != displayed)
			{
				displayedOptionsMap[option] = displayed;
				OnDisplayOptionChanged(option);
			}
		}
		public bool this[Option option]
		{
			get
			{
				return IsDisplayed(option);
			}
			set
			{
				// Outlines and solids are exclusive: turning either on turns the other off first,
				// so listeners see the other switched off before this one switches on.
				if ((option == Option.WallOutlines) && (value != false))
				{
					SetDisplayed(Option.WallSolids, false);
				}
				else if ((option == Option.WallSolids) && (value == true))
				{
					SetDisplayed(Option.WallOutlines, false);
				}

				// Switching either wall option off leaves the other one unchanged.
				SetDisplayed(option, value);
			}
		}

		#endregion

		#region StandardParameter Property accessors
		public bool IsDisplayed(StandardParameter parameter)
		{
			return standardParamStatusMap.ContainsKey(parameter) ? standardParamStatusMap[parameter] : false;
		}
		/// <summary>
		/// Unlike the Option indexer, standard parameters have no exclusivity rule, so the indexer
		/// and this method behave the same.
		/// </summary>
		public void SetDisplayed(StandardParameter parameter, bool displayed)
		{
			if (!standardParamStatusMap.ContainsKey(parameter) || standardParamStatusMap[parameter] != displayed)
			{
				standardParamStatusMap[parameter] = displayed;
				OnStandardParameterChanged(parameter);
			}
		}
		public bool this[StandardParameter parameter]
		{
			get
			{
				return IsDisplayed(parameter);
			}
			set
			{
				SetDisplayed(parameter, value);
			}
		}
		#endregion

		internal void ResetDisplayOptions()
		{
			// Clearing the maps raises no events; only the defaults set below notify listeners.
			displayedOptionsMap.Clear();
			standardParamStatusMap.Clear();
			// Raises an event only if the list was non-empty; for example, clearing a list of two
			// definitions sends args with an empty array.
			DisplayedOptionalParameters = null;

			// Defaults go through the indexer so the wall exclusivity rule and change events still
			// apply.
			this[Option.Centrelines] = true;
			// After a reset, Centrelines, DTMLayers and Parameters read true and every other
			// option reads false because it has no key.
			this[Option.DTMLayers] = true;
			this[Option.Parameters] = true;
		}
		
		/// <summary>
		/// With no subscribers the new value is still stored; only the notification is lost.
		/// </summary>
		private void OnDisplayOptionChanged(Option option)
		{
			if (this.DisplayOptionsChanged != null)
				this.DisplayOptionsChanged(this, new DisplayOptionsChangedArgs(option));
		}
		
		private void OnOptionalParametersChanged()
		{
			if (this.DisplayOptionsChanged != null)
				this.DisplayOptionsChanged(this, new DisplayOptionsChangedArgs(this.DisplayedOptionalParameters));
		}
		
		private void OnStandardParameterChanged(StandardParameter param)
		{
			if (this.DisplayOptionsChanged != null)
				this.DisplayOptionsChanged(this, new DisplayOptionsChangedArgs(param));
		}
	}
}
