/*
 * Draws a yellow point at heading[0] for each heading that nothing precedes. A heading qualifies
 * when it has no automatic predecessors and is not the Secondary of any sequence in the
 * development setup. The set of secondary headings is built lazily on first lookup and cleared in
 * BeforeDraw, so the next lookup rebuilds it from the current sequences. Changes to manual
 * connections, manual precedences or the AutomaticConnections setting mark every item for a full
 * redraw, and Disconnect removes those same three handlers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Drawing;
using System.Linq;
using MineSched.Logic.Development;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Graphics3D;
using MineSched.Maths;

namespace MineSched.Graphics
{
	public class StartPointsDrawer: FilteredHeadingsDrawer
	{
		/// <summary>
		/// Holds the headings that appear as the Secondary of some sequence; null means the set has
		/// not been built yet.
		/// </summary>
		private HashSet<Heading> hasPredecessors; 
		public StartPointsDrawer(ICanvasView canvas, string layer)
			: base(canvas, layer)
		{
			Canvas.DevelopmentSetup.ManualConnections.ListChanged += SequencesListChanged;
			Canvas.DevelopmentSetup.ManualPrecedences.ListChanged += SequencesListChanged;
			Canvas.DevelopmentSetup.PropertyChanged += DevelopmentSetupOnPropertyChanged;
		}

		public override void Disconnect()
		{
			Canvas.DevelopmentSetup.ManualConnections.ListChanged -= SequencesListChanged;
			Canvas.DevelopmentSetup.ManualPrecedences.ListChanged -= SequencesListChanged;
			Canvas.DevelopmentSetup.PropertyChanged -= DevelopmentSetupOnPropertyChanged;
			base.Disconnect();
		}

		protected override bool IsEntityDisplayEnabled
		{
			get { return Canvas.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.StartPoints]; }
		}

		protected override void BeforeDraw()
		{
			hasPredecessors = null;
		}

		protected override bool BeforeDrawItem(Heading heading)
		{
			// Both tests must pass; for example, a heading with no automatic predecessors that is
			// still the Secondary of a manual connection is not drawn.
			return heading.AutoPredecessors.Count == 0 &&
				   !GetOrCreateHeadingsPredecessorLookup().Contains(heading);
		}

		protected override void DrawEntities(Heading heading, GraphicsItems graphics)
		{
			var point = View.CreatePoint(heading[0], 8f, EntityLayerName);
			point.Color = Color.Yellow;
			point.Data = heading;
			graphics.AddEntity(point);
		}

		private void SequencesListChanged(object sender, ListChangedEventArgs e)
		{
			MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
		}

		private void DevelopmentSetupOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "AutomaticConnections")
			{
				MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
			}
		}

		private HashSet<Heading> GetOrCreateHeadingsPredecessorLookup()
		{
			if (hasPredecessors == null)
			{
				hasPredecessors = new HashSet<Heading>();

				foreach (var winze in DevelopmentHelper.GetAllSequences(DevelopmentSetup).Select(s => s.Secondary).OfType<Heading>())
				{
					hasPredecessors.Add(winze);
				}
			}
			return hasPredecessors;
		}
	}
}
