/*
 * Draws a marker and a date label at the tracked position of each active tracked actual that has a
 * heading. BeforeDrawItem computes the point along the heading at the actual's LengthAlong and
 * stores it in currentHeadingPoint. DrawEntities and DrawLabels then read that field, so they
 * depend on running after BeforeDrawItem returns true for the same item. A lazily built map from
 * each heading to its actuals lets OnHeadingPropertiesChanged mark only the affected actuals for
 * redraw. The map is discarded when an actual's Heading changes or on Disconnect.
 */
using System.Collections.Generic;
using System;
using System.Drawing;
using MineSched.Logic;
using MineSched.Logic.Development;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Graphics3D;
using MineSched.Maths;

namespace MineSched.Graphics
{
	public class TrackingDatesDrawer : BindingListDrawer<TrackedActual>
	{
		public static readonly Font DateLabelFont = new Font("Tahoma", 8f);
		public static readonly Color DateLabelColour = Color.FromArgb(90, 90, 90);

		/// <summary>
		/// Stays null until UpdateHeadingsPredecessorMap rebuilds it; actuals with no heading are
		/// left out.
		/// </summary>
		private Dictionary<Heading, List<TrackedActual>> actualsByHeading;
		private Vector3 currentHeadingPoint;

		public TrackingDatesDrawer(ICanvasView canvas, string layer)
			: base(canvas, layer)
		{
			Connect(DevelopmentSetup.TrackedActuals);
		}

		public override void Disconnect()
		{
			actualsByHeading = null;
			base.Disconnect();
		}

		protected override bool IsEntityDisplayEnabled
		{
			get { return Canvas.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.TrackingDates]; }
		}

		protected override bool IsLabelDisplayEnabled
		{
			get { return IsEntityDisplayEnabled; }
		}

		public override void OnHeadingPropertiesChanged(Heading[] headings)
		{
			// Rebuilds the map first, since it may have been cleared; headings that have no
			// actuals are skipped.
			UpdateHeadingsPredecessorMap();

			foreach (var heading in headings)
			{
				List<TrackedActual> actuals;
				if (actualsByHeading.TryGetValue(heading, out actuals))
				{
					SetNeedsRedrawing(actuals);
				}
			}
		}

		protected override ItemChangeResult OnListItemChanged(TrackedActual item, System.ComponentModel.PropertyDescriptor property)
		{
			if (property.Name == "Heading")
			{
				// An actual moved to another heading makes the map stale, so it is dropped and
				// rebuilt on the next lookup.
				actualsByHeading = null;
			}
			return ItemChangeResult.Redraw;
		}

		protected override bool BeforeDrawItem(TrackedActual trackedActual)
		{
			if (trackedActual.Active && trackedActual.Heading != null)
			{
				var point = CanvasGraphicsHelper.GetPointOnHeading(trackedActual.Heading, trackedActual.LengthAlong);
				currentHeadingPoint = point.Position;

				return true;
			}
			return false;
		}

		protected override void DrawEntities(TrackedActual trackedActual, GraphicsItems graphics)
		{
			var point = View.CreatePoint(currentHeadingPoint, 8f, EntityLayerName);
			point.Color = CanvasGraphicsHelper.TrackedActualsColor;
			point.Data = trackedActual;
			graphics.AddEntity(point);
		}

		protected override void DrawLabels(TrackedActual trackedActual, GraphicsItems graphics)
		{
			// Labels are added only for points the view reports as visible, while the marker in
			// DrawEntities is drawn regardless.
			if (IsPointVisible(currentHeadingPoint))
			{
				var dateString = GetDateString(trackedActual);
				if (!string.IsNullOrEmpty(dateString))
				{
					var label = View.CreateLabel(currentHeadingPoint, dateString, DateLabelFont, DateLabelColour, 0, EntityLayerName);
					graphics.AddLabel(label);
				}
			}
		}

		private string GetDateString(TrackedActual trackedActual)
		{
			string dateString = string.Empty;
			if (trackedActual != null && trackedActual.DateReached.HasValue)
			{
				dateString = trackedActual.DateReached.Value.ToShortDateString();
				// A time of exactly midnight shows the date alone; a time such as 14:30 appends
				// the short time after the date.
				if (trackedActual.DateReached.Value.TimeOfDay != new TimeSpan(0, 0, 0))
				{
					dateString = string.Format("{0} {1}", dateString, trackedActual.DateReached.Value.ToShortTimeString());
				}
			}
			return dateString;
		}

		private void UpdateHeadingsPredecessorMap()
		{
			if (actualsByHeading == null)
			{
				actualsByHeading = new Dictionary<Heading, List<TrackedActual>>();

				foreach (var actual in DevelopmentSetup.TrackedActuals)
				{
					if (actual.Heading != null)
					{
						if (!actualsByHeading.ContainsKey(actual.Heading))
						{
							actualsByHeading[actual.Heading] = new List<TrackedActual>();
						}
						actualsByHeading[actual.Heading].Add(actual);
					}
				}
			}
		}
	}
}
