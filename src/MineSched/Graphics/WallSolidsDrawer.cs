/*
 * Builds one wall-solid triangle mesh per filtered heading and keeps its appearance in step with
 * the wall solids DTM definition. DrawEntities chunks the heading by profile size, generates a
 * solid for each chunk and merges the non-empty ones into a single mesh entity tagged with the
 * heading. Colour or transparency changes only reapply the appearance to existing entities through
 * TryUpdateEntities. A colour mode change or a parameter reset marks everything for a full
 * rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MineSched.Logic;
using MineSched.Logic.Development;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Graphics3D;
using MineSched.Maths;
using Task = System.Threading.Tasks.Task;

namespace MineSched.Graphics
{
	public class WallSolidsDrawer : FilteredHeadingsDrawer
	{
		public WallSolidsDrawer(ICanvasView canvas, string layer)
			: base(canvas, layer)
		{
			DevelopmentSetup.WallSolidsDTMDefinition.PropertyChanged += WallSolidsDTMDefinition_PropertyChanged;
		}

		public override void Disconnect()
		{
			DevelopmentSetup.WallSolidsDTMDefinition.PropertyChanged -= WallSolidsDTMDefinition_PropertyChanged;
			base.Disconnect();
		}

		public int EstimatedMeshCount
		{
			get
			{
				// With no filtered setup there are no headings to mesh; otherwise the estimate is
				// one mesh per filtered heading.
				if (Canvas.FilteredScheduleSetup == null)
					return 0;
				return Canvas.FilteredScheduleSetup.Headings.Count();
			}
		}

		public override void OnHeadingParametersReset()
		{
			MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
		}

		protected override bool IsEntityDisplayEnabled
		{
			get { return Canvas.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.WallSolids]; }
		}

		protected override bool TryUpdateEntities(Heading item, GraphicsItems graphics)
		{
			ApplyColours(item);
			return true;
		}

		protected override void DrawEntities(Heading heading, GraphicsItems graphics)
		{
			DevelopmentHelper.EnsureProfilePoints(Scenario);

			var mesh = new TriangleMesh();
			foreach (var solid in CreateSolids(heading))
			{
				mesh.Add(solid);
			}

			// The suffix is always 1, so a heading named D1 gives the mesh name D1_1.
			var meshName = string.Format("{0}_{1}", heading.Name, 1);
			var appearance = CanvasGraphicsHelper.GetAppearance(DevelopmentSetup.WallSolidsDTMDefinition);
			var entity = View.CreateMeshEntity(meshName, mesh, EntityLayerName, appearance);
			entity.Data = heading;
			graphics.AddEntity(entity);
		}

		private IEnumerable<TriangleMesh> CreateSolids(Heading heading)
		{
			// A fresh cache per call means nothing cached carries over between headings, and the
			// chunks are produced lazily as the caller enumerates.
			var cache = new CentrelineCache();
			DevelopmentHelper.EnsureProfilePoints(Scenario);

			// Headings are shortened linearly only when ShortenHeadings is set.
			foreach (var chunk in Chunking.CreateChunks(new[] { heading },
														 Scenario.ScheduleDefinition.DevelopmentSetup.Design.Parameters,
														 ChunkSizing.UseProfileSize,
														 Scenario.ScheduleDefinition.DevelopmentSetup.ShortenHeadings ?
														   HeadingShortenMethod.Linear : HeadingShortenMethod.None, cache))
			{
				var solid = WallGeneration.CreateSolid(Scenario, chunk);
				// Chunks whose solid is null or has no points are skipped rather than added as
				// empty meshes.
				if (solid != null && solid.Points.Count > 0)
				{
					yield return solid;
				}
			}
		}

		private void WallSolidsDTMDefinition_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ColourMode")
			{
				MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
			}
			else if (e.PropertyName == "Colour1" || e.PropertyName == "Colour2" || e.PropertyName == "Transparency")
			{
				MarkAllItemsForUpdate();
			}

			// Runs for every property change, including ones that mark nothing for redraw.
			View.UpdateCameraAndRepaintViewLater();
		}

		private void ApplyColours(Heading heading)
		{
			var appearance = CanvasGraphicsHelper.GetAppearance(DevelopmentSetup.WallSolidsDTMDefinition);

			foreach (var entity in GetItemEntities(heading))
			{
				View.SetMeshEntityAppearance(entity, appearance);
			}
		}
	}
}
