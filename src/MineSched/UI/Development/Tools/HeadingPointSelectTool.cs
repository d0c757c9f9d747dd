using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MineSched.Util;
using MineSched.Graphics3D;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Diagram;
using MineSched.Logic.Development;
using MineSched.Model.Development;
using static MineSched.Model.DisplayOptions;
using MineSched.UI.Development.Sections;
using MineSched.UI.Properties;

namespace MineSched.UI.Development.Tools {
	/// <summary>
	/// Base for 3D tools that pick a point along a heading. A left press resolves the
	/// highest-priority entity under the cursor to a point, and a drag then stays on that one
	/// heading until mouse-up or Cancel. Subclasses decide what selecting the point means through
	/// SelectPoint.
	/// </summary>
	public abstract class HeadingPointSelectTool : DevelopmentTool3D, IHasFocusedObject {
		/// <summary>The <see cref="IGraphicsPointEntity"/> representing the point currently selected in the paramters grid</summary>
		private IGraphicsPointEntity selectedPointEntity;

		/// <summary>
		/// Indicates whether a <see cref="MiningRateRule"/> or <see cref="HeadingParameter"/> 
		/// object (or similar) has been found during the last call to 
		/// <see cref="OnMouseDown(Mouse3DArgs)"/>
		/// </summary>
		private bool foundSelection;

		/// <summary>
		/// If <see cref="IGraphicsEntity"/> with an underlying <see cref="Heading"/> 
		/// object was selected during the last call to <see cref="OnMouseDown(Mouse3DArgs)"/>, 
		/// this will be non-null and all calls to <see cref="OnMouseMove(Mouse3DArgs)"/>
		/// will also try to find selections on the same <see cref="Heading"/> until 
		/// a call to <see cref="OnMouseUp(Mouse3DArgs)"/> occurs.
		/// </summary>
		private Heading selectingOnHeading = null;

		/// <summary>
		/// Indicates to subclasses that mouse dragging is takign place along a <see cref="Heading"/> 
		/// (i.e. <see cref="selectingOnHeading"/> is not <c>null</c>)
		/// </summary>
		private bool movingAlongHeading = false;

		/// <summary>The point currently selected; used to draw the overlay text</summary>
		protected PointOnHeading currentPointOnHeading;

		/// <summary>A comparer object used to sort entities based on the priority of their type</summary>
		protected TypePriorityComparer<IGraphicsEntity> entityComparer;

		private object focusedObject;

		public event EventHandler FocusedObjectChanged;

		public HeadingPointSelectTool(DevelopmentCanvas canvas)
			: base(canvas) {
				// create the TypePriorityComparer
				Type[] toolTypes = new Type[] {
					typeof(MineSched.Model.MiningRateRule),
					typeof(HeadingParameter),
					typeof(TrackedActual),
					typeof(Heading),
					typeof(object) // default type representing "none of the above" 
				};
				// put all the types into a TypePriorityComparer so they 
				// will be sorted in this order
				entityComparer = new TypePriorityComparer<IGraphicsEntity>(toolTypes, delegate(IGraphicsEntity e) {
					// The comparer keys on the runtime type of Data, so an entity with null Data
					// would throw here.
					return e == null ? null : e.Data.GetType();
				});
		}

		public override void Cleanup(IGraphics3D view) {
			ClearSelectPoint(view);
			ClearLabel(view);
			base.Cleanup(view);
		}

		/// <summary>
		/// While a drag is under way, Cancel only ends the drag and reports it as handled.
		/// Otherwise the base class decides.
		/// </summary>
		public override bool Cancel() {
			if (movingAlongHeading) {
				this.foundSelection = false;
				this.movingAlongHeading = false;
				this.selectingOnHeading = null;

				ClearSelectPoint(this.Canvas.View);
				ClearLabel(this.Canvas.View);
				return true;
			}
			return base.Cancel();
		}

		public override void OnMouseDown(Mouse3DArgs args) {
			// Both flags are reset before the button check, so a right or middle press also clears
			// a finished drag and makes the next mouse-up deselect.
			movingAlongHeading = false; // clear from last time we used this tool
			foundSelection = false; // default to not found

			if (args.ButtonChanged == MouseButtons.Left) {
				IGraphicsEntity selEntity = null; // default to not found
				PointOnHeading pointToSelect = null;

				// sort entities by ascending priority according to our type sort order (indicated above)
				Heading mouseHeading;
				IEnumerable<IGraphicsEntity> sortedEntities = GetAllEntitiesUnderMouseCursor(args, out mouseHeading);

				// try to find a good select point for the selected entity
				foreach (IGraphicsEntity entity in sortedEntities) {
					// if any of these return non-null, we've found a select point
					pointToSelect = GetPointToSelect(args, entity, mouseHeading);
					// if we've found something, remember it, stop looking 
					// this means, we've found a match with the highest priority possible
					if (pointToSelect != null) {
						selEntity = entity;
						break; // this IGraphicsEntity was suitable for selection
					}
					// if we couldn't match any of these types, check the next entity in the list
				}

				// remember the last point we selected on so we start dragging along it
				selectingOnHeading = pointToSelect == null ? null : pointToSelect.Heading;

				// if we're starting to select, we must have found a select point 
				// and an underlying grid row should be selected by now
				if (selectingOnHeading != null) {
					// selEntity is non-null whenever selectingOnHeading is set, because both are
					// assigned from the same match.
					PerformSelection(args, pointToSelect, selEntity.Data);

					// we handled the mouse press/click, so make sure no
					// other tool does so for this action
					args.ToolActivated = true;
				}
			}
		}

		public bool MovingAlongHeading {
			get { return movingAlongHeading; }
		}

		/// <summary>
		/// A null point does nothing, so foundSelection stays false and the following mouse-up
		/// clears the selection.
		/// </summary>
		void PerformSelection(Mouse3DArgs args, PointOnHeading point, object obj) {
			if (point != null) {
				this.FocusedObject = obj;

				// do the actual work in the tool and the parameter view
				SelectPoint(args.Viewport, point, obj);

				// since a grid may have just got selected, update 
				// the 3D views so front-appearance tools can process
				args.SelectionChanged = true;

				// we found something on this mouse-down, so mouse-up doesn't
				// need to deselect anything
				foundSelection = true;
			}
		}

		/// <summary>
		/// Maps an entity to a point on preferredHeading. Parameters and actuals use their stored
		/// distance, while headings and other types use the cursor's world position. An entity on a
		/// different heading from preferredHeading yields null, so a heading under the cursor
		/// restricts picks to itself.
		/// </summary>
		protected virtual PointOnHeading GetPointToSelect(Mouse3DArgs args, IGraphicsEntity entity, Heading preferredHeading) {
			// this is the underlying distance on a heading, if we found one
			double? lengthAlong = null;
			// this is the mouse cursor world location along the closest heading, if there is one 
			MineSched.Maths.Segment? localWorld = null;
			if (entity != null && entity.Data is HeadingParameter) {
				HeadingParameter p = entity.Data as HeadingParameter;
				if (preferredHeading == null || preferredHeading == p.Heading) {
					lengthAlong = (double)p.LengthAlong;
					preferredHeading = p.Heading; // this will make sure that we're only dragging on one heading
				}
			} else if (entity != null && entity.Data is TrackedActual) {
				TrackedActual p = entity.Data as TrackedActual;
				if (preferredHeading == null || preferredHeading == p.Heading) {
					lengthAlong = p.LengthAlong;
					preferredHeading = p.Heading; // this will make sure that we're only dragging on one heading
				}
			} else if (entity != null && entity.Data is Heading) {
				Heading h = (Heading)entity.Data;
				if (preferredHeading == null || preferredHeading == h) {
					localWorld = args.CurrentWorld;
					preferredHeading = h; // this will make sure that we're only dragging on one heading
				}
			} else if (preferredHeading != null) {
				localWorld = args.CurrentWorld;
			}

			if (lengthAlong != null) {
				// using preferredHeading makes sure we're dragging on one heading
				return HeadingHelper.GetClosestPoint(preferredHeading, lengthAlong.Value);
			}

			if (localWorld != null) {
				// The cast is needed because this overload returns a PointOnCentreline.
				return (PointOnHeading)HeadingHelper.GetClosestPoint(preferredHeading, localWorld.Value);
			}
			return null;
		}

		/// <summary>
		/// Returns all the entities under the mouse cursor, sorted by the priority of their type 
		/// so those types with higher priorities are at the front of the returned collection
		/// </summary>
		/// <param name="args"></param>
		/// <param name="headingUnderMouseCursor">The heading that is under the mouse cursor</param>
		/// <returns>all the entities under the mouse cursor, sorted by the priority of their type 
		/// so those types with higher priorities are at the front of the returned collection</returns>
		IEnumerable<IGraphicsEntity> GetAllEntitiesUnderMouseCursor(Mouse3DArgs args, out Heading headingUnderMouseCursor) {
			// sort entities by ascending priority according to our type sort order (indicated above)
			List<IGraphicsEntity> entities = new List<IGraphicsEntity>(args.Viewport.GetEntitiesUnderMouseFast(args.CurrentPos, 4));
			// After sorting, the first entity that yields a point is the one with the highest type
			// priority.
			entities.Sort(entityComparer);

			// the heading under the mouse cursor: remember this so that we can enforce that 
			// all IGraphicsEntities under the mouse cursor are on the same heading as the heading 
			IGraphicsEntity headingEntity = entities.FirstOrDefault(delegate(IGraphicsEntity e) {
				return e.Data is Heading;
			});

			// assign the heading under the cursor as required
			headingUnderMouseCursor = headingEntity == null ? null : headingEntity.Data as Heading;
			return entities;
		}

		public override void OnMouseMove(Mouse3DArgs args) {
			// we're all about labelling any mining rate rules
			// under the mouse cursor
			if (args.ButtonsDown == MouseButtons.None) {
				PointOnHeading pointToSelect = null;

				// sort entities by ascending priority according to our type sort order 
				// (indicated above)
				Heading mouseHeading;
				IEnumerable<IGraphicsEntity> sortedEntities = GetAllEntitiesUnderMouseCursor(args, out mouseHeading);

					// try to find a good select point for the selected entity
				foreach (IGraphicsEntity entity in sortedEntities) {
					// if any of these return non-null, we've found a select point
					pointToSelect = GetPointToSelect(args, entity, mouseHeading);
					// if we've found something, remember it, stop looking 
					// this means, we've found a match with the highest priority possible
					if (pointToSelect != null) {
						FocusedObject = entity.Data;
						DrawLabel(args.Viewport, pointToSelect);

						args.DisplayChanged = true;

						break; // this IGraphicsEntity was suitable for selection
					}
					// if we couldn't match any of these types, check the next entity in the list
				}
				if (pointToSelect == null) {
					FocusedObject = null;
				}
			} else if (selectingOnHeading != null) {
				// This is set on the first move after a press on a heading, so subclasses can tell
				// a drag from the initial press.
				movingAlongHeading = true;

				// While dragging, the point follows the cursor along the original heading whatever
				// entities are under it.
				PointOnCentreline pointToSelect = HeadingHelper.GetClosestPoint(selectingOnHeading, args.CurrentWorld);
				if (pointToSelect != null) {
					DrawLabel(args.Viewport, (PointOnHeading)pointToSelect);
					args.DisplayChanged = true;
				}
				// if dragging on a heading, pass a null object because only
				// the dragged position matters
				PerformSelection(args, (PointOnHeading)pointToSelect, null);
			}
			// if the last regular mouse move caused no changes, 
			// undo the last label that was drawn because we're
			// probably not over anything we want to label
			if (!args.SelectionChanged && !args.DisplayChanged) {
				ClearLabel(args.Viewport);
			}
		}

		public override void OnMouseUp(Mouse3DArgs args) {
			movingAlongHeading = false;
			selectingOnHeading = null;

			// A press that found nothing deselects everything on release.
			if (!foundSelection) {
				// found nothing, so deselect anything that might have been selected before
				Selection.SetSelection((object[])null, MineSched.Logic.ScheduleSetup.SelectionAction.Set);
				args.SelectionChanged = true;
			}

			FocusedObject = null;
		}

		/// <summary>
		/// The view parameter is unused, and the repaint always goes to Canvas.View.
		/// </summary>
		private void ClearLabel(IGraphics3D view) {
			currentPointOnHeading = null;
			Canvas.View.RepaintViewLater();
		}

		private void ClearSelectPoint(IGraphics3D view) {
			if (selectedPointEntity != null) {
				this.FocusedObject = null;
				view.Remove(selectedPointEntity);
				selectedPointEntity = null;
			}
		}

		private void DrawLabel(IGraphics3D view, PointOnHeading p) {
			ClearLabel(view);
			currentPointOnHeading = p;
			Canvas.View.RepaintViewLater();
		}

		/// <summary>
		/// Equality is by reference, so the event fires only when a different instance is assigned,
		/// including changes to or from null.
		/// </summary>
		public object FocusedObject {
			get { return this.focusedObject; }
			set {
				// can we avoid generating an event by returning early?
				if (object.ReferenceEquals(this.focusedObject, value)) {
					return;
				}
				this.focusedObject = value;
				OnFocusedObjectChanged();
			}
		}

		void OnFocusedObjectChanged() {
			if (FocusedObjectChanged != null) {
				FocusedObjectChanged(this, EventArgs.Empty);
			}
		}

		#region IGraphicsTool Members

		public override void DrawElastic(IGraphics3DOverlay g) {
			base.DrawElastic(g);
			if (currentPointOnHeading != null) {
				PointF pt = Canvas.View.WorldToScreen(currentPointOnHeading.Point);
				// The label is drawn 20 pixels above the point, joined to it by a line, with the
				// distance shown to three decimals.
				PointF labelPoint = pt - new SizeF(0, 20);
				g.DrawLine(pt, labelPoint, Color.Green);
				g.DrawText(labelPoint, currentPointOnHeading.DistanceAlongHeading.ToString("f3"), Color.Green);
			}
		}

		#endregion IGraphicsTool Members

		protected abstract void SelectPoint(IGraphics3D view, PointOnHeading p, object obj);
	}
}
