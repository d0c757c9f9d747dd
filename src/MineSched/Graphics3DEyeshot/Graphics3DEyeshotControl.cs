using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using MineSched.Graphics3DEyeshot;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using MineSched.Reflection;
using MineSched.WinForms;
using Graphics = System.Drawing.Graphics;
using Label = devDept.Eyeshot.Labels.Label;
using Point = System.Drawing.Point;
using MW = System.Windows;
using WF = System.Windows.Forms;
using MineSched.Maths;
using MineSched.Util;
using MineSched.Graphics3D;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// An abstraction of a graphics view used by MineSched, using Eyeshot as its 3D backend.
	/// </summary>
	/// <remarks>
	/// This class is responsible for publishing (or relaying) messages to notify users when specific events occur,
	/// such as the user changing the active graphics tool, changing the scene.
	/// </remarks>
	public class Graphics3DEyeshotControl : UserControl, IGraphics3D, IGraphicsLayerManager
	{
		#region Instance variables

		/// <summary>
		/// Arrow blocks keyed by their size string, shared by all arrows of the same shape.
		/// </summary>
		private Dictionary<string, Block> blockMap = new Dictionary<string, Block>();

		/// <summary>
		/// Whether the object has been initialised (ISupportInitialize.EndInit() called.)
		/// </summary>
		private bool viewportLoaded;

		/** Update control **/
		/// <summary>
		/// Manager creating nested update blocks, in which all repainting of the viewport
		/// is queued and executed at the end of the story.
		/// </summary>
		private BeginEndUpdater sceneUpdater;

		/// <summary>
		/// Events passed to subscribers with at most one event per 200ms.
		/// </summary>
		/// <remarks>This is used to prevent constant updating of paint events.</remarks>
		private TimedEventBuffer<EventArgs> eventsBuffer;

		/// <summary>
		/// Manager actions that must be done before painting to come.
		/// </summary>
		/// <remarks>Actions are removed when run, and run in the inverse order to which they are added.
		/// In this way, the most recently enqueued actions are run first.</remarks>
		private PrePaintActionQueue updateQueue;

		/// <summary>
		/// Weak references to every entity passed to AddEntity, read by UncollectedCount.
		/// </summary>
		private List<WeakReference> allCreatedEntities = new List<WeakReference>();

		#endregion

		public Graphics3DEyeshotControl ()
		{
			using (MSLog.Block("Graphics3DEyeshotControl.InitializeComponent()"))
			{
				InitializeComponent();
			}

			// Both need the viewport, so they are created after InitializeComponent.
			updateQueue = new PrePaintActionQueue(Viewport);
			sceneUpdater = new BeginEndUpdater(BeginUpdateScene, EndUpdateScene);

			Viewport.WaitCursorMode = viewportWaitCursorType.None;
			Viewport.Graphics3D = this;
			Viewport.AntiAliasing = false;
			Viewport.AskForFSAA = false;
			Viewport.DisplayMode = viewportDisplayType.Rendered;
			Viewport.Rotate.RotationStyle = rotationStyleType.Turntable;
			Viewport.Grid.AutoSize = true;
			Viewport.Grid.Step = 1;
			Viewport.PickBoxSize = pickBoxSizeType.Small;

			Viewport.CurrentToolChanged += Viewport_CurrentToolChanged;
			Viewport.ToolFeedbackChanged += (s, e) => OnToolFeedbackChanged();
			Viewport.CommandKeyPressed += (s, e) => OnCommandKeyPressed(e);

			OrbitTool = viewport.OrbitTool;
			Viewport.CurrentTool = OrbitTool;

			// Mouse wheel, resize and orbit camera changes are coalesced here, so these sources
			// raise VisibleSceneChanged at most once per 200 ms.
			eventsBuffer = new TimedEventBuffer<EventArgs>(200);
			eventsBuffer.Fire += (s, e) => OnVisibleSceneChanged();
			Viewport.MouseWheel += (s, e) => eventsBuffer.Buffer(s, e);
			Viewport.Resize += (s, e) => eventsBuffer.Buffer(s, e);
			(OrbitTool as ViewOrbitTool).CameraChanged += (s, e) => eventsBuffer.Buffer(s, e);

			Viewport.GotFocus += (s, e) => OnViewGotFocus();
			Viewport.LostFocus += (s, e) => OnViewLostFocus();
		}

		#region Event definitions

		/// <summary>Notifies subscribers that the visible scene (i.e. the part visible on the
		/// screen) has changed. This includes the camera being rotated, panned, or zoomed or
		/// when some entity is added to a layer that is visible.</summary>
		public event EventHandler VisibleSceneChanged;

		public event EventHandler ViewLoaded;
		public event EventHandler ViewGotFocus;
		public event EventHandler ViewLostFocus;
		public event EventHandler ToolFeedbackChanged;
		/// <summary>
		/// Called when a command key is pressed down in the 3D view control, before
		/// forwarding the keypress to the current tool. This event is passed through from
		/// the wrapped MineSchedViewport class. Read its documentation for more information.
		/// </summary>
		public event EventHandler<KeyEventArgs> CommandKeyPressed;
		#endregion

		public bool IsViewLoaded { get { return viewportLoaded; } }

		protected override void OnSizeChanged ( EventArgs e )
		{
			// The Fill docking from InitializeComponent is dropped on each size change, and the
			// viewport is sized to the client area by hand.
			viewport.Dock = DockStyle.None;
			viewport.Location = new Point(0, 0);
			viewport.Size = ClientSize;

			base.OnSizeChanged(e);
		}

		public bool IsViewFocused { get { return Viewport.Focused; } }
		/// <summary>Text describing what the current tool will do.</summary>
		/// <remarks>This usually matches the text in the status bar,
		/// but is subject to a higher degree of specificity within tools.</remarks>
		public string ToolFeedback { get { return viewport.ToolFeedback; } }

		/// <summary>
		/// The 'origin' of the coordinate system; i.e. the point that the camera rotates about.
		/// </summary>
		public Vector3 Datum
		{
			get { return Viewport.Datum; }
			set { Viewport.Datum = value; }
		}

		/// <summary>
		/// Set the origin of the coordinate system on entities in the 3D view. This point will be
		/// taken to be (0,0,0) internally in the 3D view.
		/// </summary>
		/// <remarks>
		/// This should be set with caution, because changing it changes the coordinate system for
		/// every entity in the 3D view. However, it is useful for avoiding rounding errors caused
		/// by numbers too large to be accepted by the Eyeshot library and the OpenGL graphics
		/// system it uses.
		/// </remarks>
		/// <param name="datum">The new coordinate system origin</param>
		public void SetDatum ( Vector3 datum )
		{
			Datum = datum;
		}

		/// <summary>
		/// Remove the specific entity from the viewport. If the wrapped entity is an
		/// EyeshotVectorType, then we need to remove the underlying Eyeshot entity from the Viewport
		/// too.
		/// </summary>
		/// <param name="entity">The IGraphicsEntity to remove</param>
		public void Dispose ( IGraphicsEntity entity )
		{
			viewport.Dispose(entity);
		}

		public void Dispose ( IGraphicsLabel label )
		{
			viewport.Dispose(label);
		}

		/// <summary>The control displaying the 3D view of objects</summary>
		/// <remarks>The reference returned is to the wrapped MineSchedViewport, so any subscribing events
		/// by external methods will receive events raised by the MineSchedViewport class.</remarks>
		public Control ClientControl
		{
			get { return viewport; }
		}

		public Color BackgroundColorTop
		{
			get { return Viewport.Background.TopColor; }
		}

		public Color BackgroundColorBottom
		{
			get { return Viewport.Background.BottomColor; }
		}

		/// <summary>
		/// Overrides call to OnPaintBackground so that the UserControl does not erase its background,
		/// causing a flicker.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaintBackground ( PaintEventArgs e )
		{
		}
		/// <summary>Notifies subscribers that the current tool has changed.</summary>
		public event EventHandler CurrentToolChanged;

		/// <summary>The current <see cref="Tool3D"/> that handles the mouse input to this view.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Tool3D CurrentTool
		{
			get { return viewport.CurrentTool; }
			set { viewport.CurrentTool = value; }
		}

		/// <summary>Represents the color used when rendering selected entities.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color SelectionColor
		{
			get { return viewport.SelectionColor; }
			set { viewport.SelectionColor = value; }
		}

		/// <summary>The <see cref="Tool3D"/> responsible for managing the camera.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Tool3D OrbitTool { get; private set; }

		/// <summary>The <see cref="Tool3D"/> that each time the viewpoint is double-clicked
		/// runs its double-click action. Possible uses include batching up tools to run as one.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Tool3D DoubleClickTool
		{
			get { return Viewport.DoubleClickTool; }
			set { Viewport.DoubleClickTool = value; }
		}

		/// <summary>True if and only if some subscriber is updating the scene in a way
		/// that would not be guaranteed to be non-faulting.</summary>
		/// <remarks>Equals true if and only if in an update operation started
		/// by <see cref="UpdateSceneBlock"/>.</remarks>
		public bool IsUpdatingScene { get { return sceneUpdater.IsUpdating; } }

		/// <summary>Recreates the shadow and repaints the 3D control if not currently updating it.
		/// The shadow is not repainted until the next paint event is received.</summary>
		public void RecreateShadowAndRepaintLater ()
		{
			viewport.InvalidateShadow();
		}

		/// <summary>Repaints the 3D control if not currently updating it (immediately after the call).</summary>
		public void RepaintViewNow ()
		{
			if (!IsUpdatingScene) { Viewport.Invalidate(); Viewport.Refresh(); }
		}

		/// <summary>Repaints the 3D control if not currently updating it (at some point in the future).</summary>
		public void RepaintViewLater ()
		{
			if (!IsUpdatingScene) { Viewport.Invalidate(); }
		}

		/// <summary>Regenerates all entities in the viewport and repaints the 3D control if not currently updating it (at some point in the future).</summary>
		public void RegenAndRepaintViewLater ()
		{
			// Add this action to the updateQueue
			updateQueue.Add(ActionPriority.Highest, () => Viewport.Entities.Regen());
			// The regen runs from updateQueue before the next paint even inside an update block.
			// Only the invalidate waits for the block to end.
			if (!IsUpdatingScene) { Viewport.Invalidate(); }
		}

		public void UpdateCameraAndRepaintViewLater ()
		{
			// Marshalled to the UI thread with Invoke, which blocks the caller until it completes.
			if (InvokeRequired)
			{
				Action action = UpdateCameraAndRepaintViewLater;
				Invoke(action);
				return;
			}

			// If the viewport is not yet available, the plane and bounding box update is queued to
			// run before the next paint.
			if (Viewport.IsAvailable)
				AdjustPlanesAndUpdateBoundingBox();
			else
				RepaintLaterWithAction(ActionPriority.High, AdjustPlanesAndUpdateBoundingBox);

			Viewport.Invalidate();
		}

		void AdjustPlanesAndUpdateBoundingBox ()
		{
			Viewport.AdjustNearAndFarPlanes();
			Viewport.Entities.UpdateBoundingBox();
		}

		/// <summary>True if and only if the camera is in orthographic projection mode.</summary>
		/// <remarks>Setting this property to false has no effect. Setting it to true puts the camera in
		/// orthographic mode.</remarks>
		public bool OrthographicProjection
		{
			get { return Viewport.Camera.ProjectionMode == cameraProjectionType.Orthographic; }
			set { Viewport.Camera.ProjectionMode = cameraProjectionType.Orthographic; }
		}

		/// <summary>True if and only if the camera is in perspective projection mode.</summary>
		/// <remarks>Setting this property to false has no effect. Setting it to true puts the camera in
		/// perspective mode.</remarks>
		public bool PerspectiveProjection
		{
			get { return Viewport.Camera.ProjectionMode == cameraProjectionType.Perspective; }
			set { Viewport.Camera.ProjectionMode = cameraProjectionType.Perspective; }
		}

		/// <summary>True if and only if the grid should be visible in this view.</summary>
		[DefaultValue(false)]
		public bool GridVisible
		{
			get { return Viewport.GridVisible; }
			set { Viewport.GridVisible = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Point GridAxisOffset
		{
			get { return Viewport.GridAxisOffset; }
			set { Viewport.GridAxisOffset = value; }
		}

		public IEnumerable<IGraphicsEntity> Entities
		{
			get { return from Entity e in Viewport.Entities select WrapEntity(e); }
		}

		public IEnumerable<IGraphicsLabel> Labels
		{
			get { return from Label e in Viewport.Labels select WrapLabel(e); }
		}

		public PointF WorldToScreen ( Vector3 point )
		{
			return viewport.WorldToScreen(point);
		}

		public Frustum ScreenToFrustum ( CoordinateSpace space )
		{
			return Viewport.ScreenToFrustum(space);
		}

		public bool UseFastTransparency
		{
			get { return viewport.UseFastTransparency; }
			set { viewport.UseFastTransparency = value; }
		}

		public Frustum ScreenToFrustum ( Point a, Point b, CoordinateSpace space )
		{
			return Viewport.ScreenToFrustum(a, b, space);
		}

		/// <summary>
		/// Finds the closest vertex in the scene to the mouse position, up to
		/// maxDistance pixels away.
		/// </summary>
		/// <param name="mousePos">Position of mouse</param>
		/// <param name="maxDistance">Maximum virtual screen distance between
		/// closest vertex and the mouse</param>
		/// <param name="closest">The closest vertex this method finds</param>
		/// <returns>True iff there is a vertex within maxDistance of the mouse position</returns>
		public bool FindVertexNearestMouse ( Point mousePos, double maxDistance, out Vector3 closest )
		{
			Point3D eyeshotCoord;
			int entityIndex = Viewport.FindClosestVertex(mousePos, maxDistance, out eyeshotCoord);

			// closest is always assigned, but it is only meaningful when the method returns true.
			closest = (EyeshotHelper.ToMineSchedVector(eyeshotCoord)) + Datum;

			return entityIndex >= 0;
		}

		public Vector3 GetEntityCentre ( IGraphicsEntity entity )
		{
			var wrapper = entity as EyeshotEntityWrapper;
			// Any other entity type is treated as centred at the local origin, so Datum itself is
			// returned.
			Vector3 centre = (wrapper == null) ? new Vector3() : wrapper.Centre;
			return centre + Datum;
		}

		/// <summary>
		/// Synchronisation method that should be used whenever performing updates to the scene.
		/// This method is preferred to direct 'async/await' calls since awaits are hard to reason about
		/// when negative scenarios are present, and the synchronisation is nevertheless required when
		/// updating the scene asynchronously.
		/// 'Nested' calls to this method will not cause more than one repaint of the scene to take place.
		/// </summary>
		/// <returns>A disposable object that may be disposed to end an update block.</returns>
		public IDisposable UpdateSceneBlock ()
		{
			return sceneUpdater.UpdateBlock();
		}

		/// <summary>Removes all graphics from the 3D view, freeing memory.</summary>
		public void ClearScene ()
		{
			using (UpdateSceneBlock())
			{
				Viewport.WaitCursorMode = viewportWaitCursorType.None;
				Viewport.Clear();
				Viewport.Entities.Clear();
				Viewport.Labels.Clear();
				ClearBlocks();
				ClearLayers();
				Viewport.OriginSymbol.Visible = false; // Hide RGB lines
				Viewport.ActionMode = viewportActionType.None;
				Viewport.DisplayMode = viewportDisplayType.Rendered;
			}
		}

		#region Create Label, Image

		/// <summary>Creates a 2D leader and text graphics entity.</summary>
		/// <remarks>The underlying Eyeshot entity is a LeaderAndText.</remarks>
		/// <param name="location">Location immediately above the point the leader points to.</param>
		/// <param name="text">Text to display next to the leader and location specified.</param>
		/// <param name="textFont">Font of the text displayed.</param>
		/// <param name="textColor">Color of the text displayed.</param>
		/// <param name="distance">Distance to displace</param>
		/// <param name="layerName"></param>
		/// <returns>A graphics entity representing a 2D label and leader.</returns>
		public IGraphicsLabel CreateLabel ( Vector3 location, string text, Font textFont, Color textColor, int distance, string layerName )
		{
			// The location is shifted by Datum before it reaches Eyeshot.
			location -= Datum;

			var label = new LeaderAndText(location.ToEyeshotPoint(), text, textFont, textColor, distance);
			return AddLabel(label, layerName);
		}

		/// <summary>Creates an image to display at some point in the viewport.</summary>
		/// <remarks>The underlying Eyeshot entity is an ImageOnly.</remarks>
		/// <param name="location">Location immediately above where the point the hotspot of the image is located.</param>
		/// <param name="image">The contents of the image to display</param>
		/// <param name="hotspot">The point within the image to use to align it to the location specified.</param>
		/// <param name="layerName"></param>
		/// <returns>A graphics entity representing an image.</returns>
		public IGraphicsImage CreateImage ( Vector3 location, Bitmap image, System.Drawing.Point hotspot, string layerName )
		{
			// The location is shifted by Datum before it reaches Eyeshot.
			location -= Datum;

			var img = new MineSchedImageOnlyLabel(location.ToEyeshotPoint(), image, hotspot.X, hotspot.Y);
			return AddImage(img, layerName);
		}
		#endregion

		#region Create entity methods (Point, Mesh, etc.)
		public IGraphicsEntity CreateArrowEntity ( Vector3 targetPoint, Vector3 directionToPoint, double headRadius, double headLength, double tailRadius, double tailLength, int slices, string layerName )
		{
			var arrowBlock = GetArrowBlock(headRadius, headLength, tailRadius, tailLength, slices);

			// Work out the orientation of the arrow
			var zPos = new Vector3(0, 0, 1);
			double angle;
			Vector3 axis;
			// Finds the rotation carrying -Z onto -directionToPoint, which also carries the
			// block's +Z axis onto directionToPoint.
			Vector3.GetAxisAndAngleToRotate(-1 * zPos, -1 * directionToPoint, out angle, out axis);
			// Read right to left: shift the block down by tailLength plus headLength, rotate it,
			// then move it to the target relative to Datum.
			var rotation = new Translation(
				(targetPoint - Datum).ToEyeshotVector3()) *
				new Rotation(MathsExtensions.ToRadians(angle), axis.ToEyeshotVector3()) *
				new Translation(0, 0, -(tailLength + headLength));

			// Create a block reference with this orientation
			var reference = new MineSchedBlockReference(rotation, arrowBlock.Name);
			reference.LineTypeMethod = colorMethodType.byEntity;
			reference.ColorMethod = colorMethodType.byEntity;
			reference.Color = Color.Aqua;
			// Unselectable, so a pick in GetFirstEntityUnderMouse that reaches the arrow stops
			// there.
			reference.Selectable = false;
			reference.Datum = Datum;
			reference.Material = EyeshotEntityWrapper.GetEyeshotMaterial(reference.Color);

			return AddEntity(reference, layerName);
		}

		/// <summary>Creates a 3D segment, or series of lines, joining a number of points in 3D.</summary>
		/// <param name="points">The points through which the line segments should be joined.
		/// A line will be drawn through each of the points specified, in the order specified.</param>
		/// <param name="closed">True if and only if the line should end being joined to the
		/// first point at the end of the segment. (Thus, forming a closed loop of line segments.)</param>
		/// <param name="layerName">The name of the graphics layer to add this polyline to.</param>
		/// <returns>An entity representing the 3D polyline drawn through the points.</returns>
		public IGraphicsLineEntity CreatePolyLineEntity ( Vector3[] points, bool closed, string layerName )
		{
			// The closing vertex is appended only if the first and last points are more than 0.01
			// apart (squared length 0.0001), so an input that is already closed is not doubled.
			// Example: ends 0.005 apart give 0.000025, so no extra vertex is added. With closed
			// true, the array must hold at least one point.
			bool appendClosingVertex = closed && (points[0] - points[points.Length - 1]).LengthSquared > 0.0001;

			var entity = new MineSchedLine(points.Length + (appendClosingVertex ? 1 : 0));
			for (int i = 0; i < points.Length; i++)
			{
				var point = points[i];
				// Vertices are stored relative to Datum, like every entity created here.
				entity.Vertices[i] = (point - Datum).ToEyeshotPoint();
			}

			if (appendClosingVertex)
			{
				var firstPoint = points[0];
				entity.Vertices[points.Length] = (firstPoint - Datum).ToEyeshotPoint();
			}

			entity.Color = Color.Blue;
			return AddEntity(entity, layerName) as IGraphicsLineEntity;
		}

		/// <summary>
		/// Extrudes a polyline in a given direction to form a surface of the figure defined
		/// by the polyline. This function organises the resulting surface into a MineSchedMesh, and
		/// also outputs a list of triangles to configure a TriangleMesh object, if one is supplied.
		/// </summary>
		/// <param name="name">The name to assign to the mesh block reference created.</param>
		/// <param name="points">The set of points around the perimeter of the polyline to hit.
		/// The vertices will be formed by taking these points in order, and then returning
		/// to the first point (i.e. the returned path will be a closed loop around the three
		/// points.)</param>
		/// <param name="delta">The distance to extrude the path between the top and bottom of the
		/// returned mesh.</param>
		/// <param name="layerName">The name of the graphics layer to add this mesh to.</param>
		/// <param name="options">The options to customise the appearance of the mesh to the user.</param>
		/// <param name="mesh">A mesh to append the triangles that form the returned mesh entity to.</param>
		/// <param name="createEntity">True if and only if this function should construct a Eyeshot Entity
		/// to represent the mesh defined by the extruded polyline and return it. False if only the
		/// TriangleMesh object passed in should be configured, and no entity should be created.</param>
		public IGraphicsEntity ExtrudePolyLineEntity ( string name, Vector3[] points, Vector3 delta, string layerName, MeshAppearanceOptions options, out TriangleMesh mesh, bool createEntity = true )
		{
			var entities = new List<Mesh>();
			// Points go to Eyeshot unshifted. The Datum shift is applied once, later, in
			// CreateMeshEntityCore.
			Point3D[] vertexPoints = (from p in points select p.ToEyeshotPoint()).ToArray();

			var path = new LinearPath(vertexPoints);

			var surface = new MineSchedMesh(UseFastTransparency);
			surface.MakeFace(vertexPoints, true);
			surface.Translate(0, 0, vertexPoints[0].Z);
			entities.Add(surface);

			// A near-zero extrusion yields only the single cap, with no far cap and no sides.
			if (!Smidgen.Within0005.Equals(delta.Length, 0))
			{
				var farCap = new MineSchedMesh(UseFastTransparency);
				farCap.MakeFace(vertexPoints, true);
				farCap.Translate(delta.X, delta.Y, delta.Z + vertexPoints[0].Z);

				// An empty far cap returns with mesh null. With createEntity true the result is an
				// empty mesh entity, since CreateMeshEntityCore builds empty geometry for a null
				// mesh.
				if (farCap.Triangles.Length == 0)
				{
					mesh = null;
					return createEntity ? CreateMeshEntity("polySequencing", mesh, layerName, options) : null;
				}

				// The far cap is a copy of the near one, so its normals are flipped to face the
				// opposite way.
				farCap.FlipNormal();
				entities.Add(farCap);

				var side = path.Extrude(delta.X, delta.Y, delta.Z, 0.01, meshNatureType.Wireframe);
				entities.Add(side); // Not actually drawn
			}

			// Create TriangleMesh
			var tMesh = new TriangleMesh();
			foreach (Mesh m in entities)
			{
				// The triangle indices of each piece are offset by the number of points already
				// added. Example: after a first cap with 4 vertices, a later triangle (0,1,2)
				// becomes (4,5,6).
				int oldCount = tMesh.Points.Count;
				tMesh.Points.AddRange(from p in m.Vertices select p.ToMineSchedVector());
				foreach (var tri in m.Triangles)
				{
					tMesh.Triangles.Add(new IndexedTriangle(tri.V1 + oldCount, tri.V2 + oldCount, tri.V3 + oldCount));
				}
			}

			mesh = tMesh;
			return createEntity ? CreateMeshEntity("polySequencing", tMesh, layerName, options) : null;
		}

		internal MineSchedViewport Viewport
		{
			get { return viewport; }
		}

		/// <summary>
		/// Creates a graphics entity representing the triangle mesh given.
		/// </summary>
		/// <param name="name">The name to assign to the block reference created.</param>
		/// <param name="mesh">The mesh to construct to a graphics entity.</param>
		/// <param name="layerName">The name of the layer to add the mesh to.</param>
		/// <param name="options">Options to control the color of the mesh, and whether the mesh
		/// wireframe should be visible.</param>
		/// <returns>A graphics entity constructed from the mesh specified.</returns>
		public IGraphicsEntity CreateMeshEntity ( string name, TriangleMesh mesh, string layerName, MeshAppearanceOptions options )
		{
			var surface = CreateMeshEntityCore(mesh, options);

			return AddEntity(surface, layerName);
		}

		private MineSchedMesh CreateMeshEntityCore ( TriangleMesh mesh, MeshAppearanceOptions options, bool applyDatumShift = true )
		{
			var surface = new MineSchedMesh(UseFastTransparency);
			surface.NormalAveragingMode = meshNormalAveragingType.Averaged;

			// Set up geometry
			if (mesh != null)
			{
				var vertexList = new List<Point3D>(mesh.Points.Count);
				// Transformable meshes pass false. Their block keeps raw coordinates and the block
				// reference is given Datum instead, so the shift is not applied twice.
				var datumShift = applyDatumShift ? Datum : new Vector3();
				foreach (var p in mesh.Points)
				{
					// With vertex colors, every vertex starts black. SetMeshAppearance runs after
					// the geometry is set.
					if ((options.Style & MeshAppearanceOptions.MeshStyle.VerticalGradient) != 0)
					{
						vertexList.Add(((p - datumShift).ToEyeshotRGBPoint(Color.Black)));
					}
					else
					{
						vertexList.Add(((p - datumShift).ToEyeshotPoint()));
					}
				}
				var trianglesList = new List<SmoothTriangle>(mesh.Triangles.Count);
				foreach (var t in mesh.Triangles) trianglesList.Add(new SmoothTriangle(t.A, t.B, t.C));
				surface.Vertices = vertexList.ToArray();
				surface.Triangles = trianglesList.ToArray();
				surface.UpdateBoundingBox();
				surface.SetMeshAppearance(options);
			}
			else
			{
				// A null mesh yields an empty entity, and its appearance options are not applied.
				surface.Vertices = new Point3D[0];
				surface.Triangles = new IndexTriangle[0];
			}
			return surface;
		}

		/// <summary>
		/// Creates a graphics entity representing the triangle mesh given.
		/// </summary>
		/// <param name="mesh">The mesh to construct to a graphics entity.</param>
		/// <param name="color">The color to be assigned to the mesh.</param>
		/// <returns>A graphics entity constructed from the mesh specified.</returns>
		public IGraphicsEntity CreateMeshEntity ( TriangleMesh mesh, Color color )
		{
			return CreateMeshEntity(null, mesh, null, new Graphics3D.MeshAppearanceOptions(color));
		}


		public ITransformableGraphicsEntity CreateTransformableMeshEntity ( string name, TriangleMesh mesh, string layerName, MeshAppearanceOptions options )
		{
			var surface = CreateMeshEntityCore(mesh, options, applyDatumShift: false);
			var block = CreateBlockForMesh(name, surface);

			var identity = new Transformation();
			identity.Identity();

			var reference = new MineSchedBlockReference(identity, block.Name);
			reference.Datum = Datum;
			reference.LineTypeMethod = colorMethodType.byEntity;
			reference.ColorMethod = colorMethodType.byEntity;
			reference.Color = options.Color1;
			reference.Material = surface.Material;

			return AddEntity(reference, layerName) as ITransformableGraphicsEntity;
		}

		public ITransformableGraphicsEntity CreateTransformableMeshEntity ( TriangleMesh mesh, Color color )
		{
			return CreateTransformableMeshEntity(null, mesh, null, new MeshAppearanceOptions(color));
		}

		public IGraphicsEntity CreateMeshEntity ( TriangleMesh mesh, MeshAppearanceOptions appearance )
		{
			return CreateMeshEntity(null, mesh, null, appearance);
		}
		/// <summary>Changes the visible appearance of a previously created mesh entity.</summary>
		/// <remarks>This function causes a full re generation of all mesh entities, and is substantially
		/// slower than creating the mesh with appearance is original creation if possible.</remarks>
		/// <param name="meshEntity">The entity produced by <see cref="CreateMeshEntity(string,MineSched.Maths.TriangleMesh,string,MineSched.Graphics3D.MeshAppearanceOptions)"/>.</param>
		/// <param name="meshOptions">New appearance options for the mesh entity.</param>
		public void SetMeshEntityAppearance ( IGraphicsEntity meshEntity, MeshAppearanceOptions meshOptions )
		{
			if (meshEntity is EyeshotEntityWrapper)
			{
				var mesh = (meshEntity as EyeshotEntityWrapper).BaseEntity as MineSchedMesh;
				if (mesh != null)
				{
					// Force full regeneration
					mesh.SetMeshAppearance(meshOptions);
					// Removing and re-adding the mesh makes Eyeshot rebuild it with the new
					// appearance. Only plain mesh entities are handled; meshes held in block
					// references are left unchanged.
					viewport.Entities.Remove(mesh);
					viewport.Entities.Add(mesh);
				}
			}
		}

		void BeginUpdateScene ()
		{ viewport.InvalidateShadow(); }
		void EndUpdateScene ()
		{ RepaintViewLater(); }

		private Block CreateBlockForMesh ( string name, MineSchedMesh surface )
		{
			// A null name gets a GUID, so each unnamed mesh has its own block. A repeated name
			// replaces and disposes the earlier block of that name, so existing references to that
			// name then show the new mesh.
			name = name ?? Guid.NewGuid().ToString();
			string firstBlockName = string.Format("mesh_{0}", name);
			var firstBlock = new Block(firstBlockName);
			firstBlock.Entities.Add(surface);

			Block oldBlock = null;
			foreach (var b in Viewport.Blocks)
			{
				if (b.Name == firstBlockName)
				{
					oldBlock = b;
					break;
				}
			}

			if (oldBlock != null)
			{
				Viewport.Blocks.Remove(oldBlock);
				oldBlock.Dispose();
			}

			Viewport.Blocks.Add(firstBlock);
			return firstBlock;
		}

		/// <summary>
		/// Creates a point graphics entity, which represents a point with a specific
		/// (and consistent) size onscreen.
		/// </summary>
		/// <param name="point">The point in space the graphics entity should represent.</param>
		/// <param name="size">The size of the point on the screen at this point in time.</param>
		/// <param name="layerName">The name of the layer to add the point to.</param>
		/// <returns>A graphical entity representing a 3D point that represents
		/// a point of a specific screen size.</returns>
		public IGraphicsPointEntity CreatePoint ( Vector3 point, float size, string layerName )
		{
			// The point is shifted by Datum before it reaches Eyeshot.
			point -= Datum;

			SmoothPoint localPoint = new SmoothPoint(point.ToEyeshotPoint(), size);
			AddEntity(localPoint, layerName);
			// The returned wrapper is separate from the one made by AddEntity, though both wrap
			// the same point.
			return new EyeshotPointWrapper(localPoint);
		}
		/// <summary>Removes the supplied entity from the 3D view.</summary>
		/// <param name="entity">An entity returned from one of this interfaces creation methods (e.g. CreateMeshEntity).</param>
		public void Remove ( IGraphicsEntity entity )
		{
			var localEntity = entity as EyeshotEntityWrapper;
			if (localEntity != null && Viewport.Entities.Contains(localEntity.BaseEntity))
			{
				Viewport.Entities.Remove(localEntity.BaseEntity);
			}
		}

		/// <summary>Removes a range of entities from the 3D view.</summary>
		/// <param name="toRemove">An IEnumerable collection of entities to remove from the view. Any
		/// entities not present in the view at the time this call is made is ignored.</param>
		public void Remove ( IEnumerable<IGraphicsEntity> toRemove )
		{
			var removeDict = new Dictionary<Entity, bool>();
			// Every item must be an EyeshotEntityWrapper, since any other type throws on this
			// cast. The dictionary serves as a set for fast lookups in RemoveAll.
			foreach (EyeshotEntityWrapper entity in toRemove) removeDict[entity.BaseEntity] = true;
			(Viewport.Entities).RemoveAll(removeDict.ContainsKey);
		}

		/// <summary>Removes a range of labels from the 3D view.</summary>
		/// <param name="toRemove">An IEnumerable collection of labels to remove from the view. Any
		/// entities not present in the view at the time this call is made are ignored.</param>
		public void Remove ( IEnumerable<IGraphicsLabel> toRemove )
		{
			var dict = new Dictionary<object, bool>();
			foreach (var entity in toRemove)
			{
				var eLabel = entity as EyeshotLabelWrapper;
				var eImage = entity as EyeshotImageWrapper;

				// Items that are neither label nor image wrappers are ignored.
				if (eLabel != null)
					dict[eLabel.BaseLabel] = true;
				else if (eImage != null)
					dict[eImage.BaseLabel] = true;
			}

			Viewport.Labels.RemoveAll(dict.ContainsKey);
		}

		#endregion

		#region Visible Scene Manipulation

		/// <summary>Zooms the camera in or out so that all entities are in view in the 3D view.</summary>
		public void ZoomToExtents ()
		{
			Viewport.ZoomFit();
			OnVisibleSceneChanged();
		}

		/// <summary>Zooms the camera in or out so that all entities are in view in the 3D view.</summary>
		public void ZoomToExtents ( bool selectedOnly )
		{
			Viewport.ZoomFit(selectedOnly);
			OnVisibleSceneChanged();
		}

		/// <summary>Zooms the camera in or out so that all entities given are in view in the 3D view.</summary>
		/// <param name="objects">The entities to zoom to within the scene. Entities that are not relevant
		/// to those created by these classes are not zoomed to.</param>
		public void ZoomToObjects ( IEnumerable<object> objects )
		{
			var entityDataDict = objects.SafeToDictionary(true);

			var entities = new List<Entity>();
			foreach (var entity in Viewport.Entities)
			{
				// Entities are matched by their EntityData against the given objects, so entities
				// without data are never included.
				if (entity.EntityData != null && entityDataDict.ContainsKey(entity.EntityData))
				{
					entities.Add(entity);
				}
			}

			ZoomToEntities(entities);
		}

		/// <summary>Zooms the camera in or out so that all entities in view in the 3D view.</summary>
		public void ZoomToEntities ( IEnumerable<IGraphicsEntity> entityWrappers )
		{
			// Every item must be an EyeshotEntityWrapper; other types throw when the list is
			// built.
			var entities = from w in entityWrappers select ((EyeshotEntityWrapper)w).BaseEntity;

			ZoomToEntities(entities.ToList());
		}

		private void ZoomToEntities ( List<Entity> entities )
		{
			Viewport.ZoomFit(entities, false);
			OnVisibleSceneChanged();
			OnVisibleSceneChanged();
		}

		/// <summary>
		/// Moves the camera so that the target net point faces the center of the view.
		/// </summary>
		/// <param name="target">The point in the scene to move the camera focus towards.</param>
		public void MoveCameraToPoint ( Vector3 target )
		{
			// Camera coordinates are relative to Datum. Adding Datum gives world coordinates that
			// can be compared with target.
			var point = Viewport.Camera.Target.ToMineSchedVector();
			point += Datum;
			var inputDistance = Viewport.Camera.Distance;
			var inputZoom = Viewport.Camera.ZoomFactor;

			// Compute the zoom factors necessary to move the camera to the required position
			// in a small amount of time.
			var zoomFactor = (target - point).Length / Math.Max(1, inputDistance);
			// Example: a target 3000 units from the current camera target, with a camera distance
			// of 1000, gives 3. That is clamped to 1.5, so the distance grows to 1500 and the zoom
			// factor is divided by 1.5. Max(1, ...) keeps the divisor at least 1 for very close
			// cameras.
			var fastestZoom = Math.Max(Math.Min(1.5, zoomFactor), 0.5);
			var desiredDistance = inputDistance * fastestZoom;
			var desiredZF = inputZoom / fastestZoom;

			var stopwatch = new System.Diagnostics.Stopwatch();
			stopwatch.Start();

			// Runs on the calling thread for about 400 ms and refreshes the viewport on each pass.
			// No input is processed until it ends.
			while (stopwatch.ElapsedMilliseconds < 400)
			{
				var ms = stopwatch.ElapsedMilliseconds;
				double percent = Math.Min(1, ms / 400.0);
				// Cubic ease-out: at half time (0.5) the move is 1 - 0.5³ = 0.875 done, so the
				// camera slows as it arrives.
				percent = 1 - Math.Pow(1 - percent, 3);
				var newpt = (target - point) * percent + point;

				Viewport.Camera.Target = (newpt - Datum).ToEyeshotPoint();
				Viewport.Camera.Distance = (desiredDistance - inputDistance) * percent + inputDistance;
				Viewport.Camera.ZoomFactor = (desiredZF - inputZoom) * percent + inputZoom;
				OnVisibleSceneChanged();
				Viewport.Refresh();
			}

			// The last frame ends with percent below 1, so the target is snapped to the exact
			// point here.
			Viewport.Camera.Target = (target - Datum).ToEyeshotPoint();
			OnVisibleSceneChanged();
		}

		private void AdjustZooms ()
		{
			// Keeps Distance × ZoomFactor = 1240 in both modes, so the value the current
			// projection uses drives the other. Example: orthographic with ZoomFactor 2 sets
			// Distance to 620, and perspective at Distance 310 sets ZoomFactor to 4.
			if (OrthographicProjection)
				Viewport.Camera.Distance = 1240 / Viewport.Camera.ZoomFactor;
			else
				Viewport.Camera.ZoomFactor = 1240 / Viewport.Camera.Distance;
		}

		/// <summary>
		/// Points the camera at the XY plane (i.e. the camera points along the z axis)
		/// facing down.
		/// </summary>
		public void ViewXY ()
		{
			Viewport.SetView(viewType.Top);
			OnVisibleSceneChanged();
		}

		/// <summary>Points the camera at the XZ plane (i.e. the camera points along the y axis).</summary>
		public void ViewXZ ()
		{
			Viewport.SetView(viewType.Front);
			OnVisibleSceneChanged();
		}

		/// <summary>Points the camera at the YZ plane (i.e. the camera points along the x axis).</summary>
		public void ViewYZ ()
		{
			Viewport.SetView(viewType.Left);
			OnVisibleSceneChanged();
		}

		/// <summary>Points the camera at an isometric view of the scene.</summary>
		public void ViewIsometric ()
		{
			// Rotates about Y by 35.264 and then about Z by 45 (rotZ * rotX). The tilt is the
			// angle whose tangent is 1/√2, the standard isometric elevation.
			var rotXAxis = new Vector3D(0, 1, 0);
			var rotX = new Quaternion(rotXAxis, 35.264);
			var rotZ = new Quaternion(new Vector3D(0, 0, 1), 45);

			viewport.Camera.Rotation = rotZ * rotX;
			OnVisibleSceneChanged();
		}

		public void CopyScreenshotToClipboard ()
		{
			Viewport.CopyToClipboard();
		}

		#endregion

		#region Entity selectiom

		/// <summary>
		/// Makes entities associated with the specified array of objects selected, and any remaining entities into 
		/// select. Other objects in the array are ignored, and other changes to the state of entities in view
		/// are ignored (e.g. if an entity not in the list is selected, it will remain so).
		/// </summary>
		/// <param name="newSelectedObjects">An array of objects that need to manage entities with, the Node property of each entity being
		/// a member of the array to be managed.</param>
		/// <returns>An indicator of whether the selected objects changed.</returns>
		public bool SetEntitySelection ( object[] newSelectedObjects )
		{
			IDictionary<object, bool> dict;
			if (newSelectedObjects != null && newSelectedObjects.Length > 0)
			{
				// Duplicates are removed before the dictionary is built. A null or empty array
				// deselects everything.
				var distinctObjects = newSelectedObjects.Distinct();
				dict = distinctObjects.SafeToDictionary(true);
			}
			else
			{
				dict = new Dictionary<object, bool>();
			}

			return SetEntitySelection(dict);
		}

		/// <summary>
		/// Makes entities associated with the specified objects selected.
		/// </summary>
		/// <param name="dict">A dictionary of the objects whose entities should be selected.</param>
		/// <returns>An indicator of whether the selected objects changed.</returns>
		public bool SetEntitySelection ( IDictionary<object, bool> dict )
		{
			bool changed = false;
			foreach (var entity in Viewport.Entities)
			{
				var wasSelected = entity.Selected;
				// Every entity that is not matched is deselected, and unselectable entities are
				// always forced to unselected.
				var shouldSelected = entity.Selectable && entity.EntityData != null && dict.ContainsKey(entity.EntityData);
				if (shouldSelected != wasSelected)
				{
					entity.Selected = shouldSelected;
					changed = true;
				}
			}

			return changed;
		}
		#endregion

		#region Layers manipulation

		/// <summary>
		/// Gets a manager for the layers in this graphics object.
		/// </summary>
		public IGraphicsLayerManager LayerManager { get { return this; } }

		public void Remove ( IGraphicsLabel label )
		{
			var eyeshotLabel = label as EyeshotLabelWrapper;
			if (eyeshotLabel != null)
				Viewport.Labels.Remove(eyeshotLabel.BaseLabel);
			var image = label as EyeshotImageWrapper;
			if (image != null) Viewport.Labels.Remove(image.BaseLabel);
		}
		#endregion

		#region Picking and Intersections

		/// <summary>Determines the first graphics entity intersected by the screen coordinates specified.</summary>
		/// <param name="mousePos">The location to test against all entities on the scene.</param>
		/// <returns>The first entity intersected from the given mouse coordinates, or null if no
		/// entities are intersected.</returns>
		public IGraphicsEntity GetEntityUnderMouse ( System.Drawing.Point mousePos )
		{
			int i = Viewport.GetEntityUnderMouseCursor(mousePos);
			// Negative or out-of-range indices mean no hit.
			if (i >= 0 && i < Viewport.Entities.Count)
				return WrapEntity(Viewport.Entities[i]);

			return null;
		}
		/// <summary>
		/// Returns a list of entities that are underneath the mouse cursor - i.e. all entities whose pick box
		/// fully contains the location of the mouse cursor. This list is produced from the entity closest to
		/// the camera (element 0) to the most distant entity from the camera (last element).
		/// </summary>
		/// <param name="mousePos">The location to test against all entities on the scene.</param>
		/// <returns>A list of entities intersected from the given mouse coordinates. If no
		/// entities are intersected, this list is empty.</returns>
		public IEnumerable<IGraphicsEntity> GetEntitiesUnderMouse ( System.Drawing.Point mousePos )
		{
			return GetEntitiesUnderMouse(mousePos, e => true);
		}

		/// <summary>
		/// Returns a lazy list of entities that are underneath the mouse cursor - i.e. all entities whose pick box fully contains the location of the mouse cursor.
		/// This list is produced from the entity closest to the camera (element 0) to the most distant entity from the camera (last element). The first element
		/// matching the filter function given will be also emitted. If any entities are lazily emitted from this enumerable, their Selectable property will be cleared.
		/// </summary>
		/// <param name="mousePos">The location to test against all entities on the scene.</param>
		/// <param name="testFunc"></param>
		/// <returns>A list of entities intersected from the given mouse coordinates. If no
		/// entities are intersected, this list is empty.</returns>
		public IEnumerable<IGraphicsEntity> GetEntitiesUnderMouse ( System.Drawing.Point mousePos, Func<IGraphicsEntity, bool> testFunc )
		{
			// A test that never matches makes the walk visit every selectable entity under the
			// cursor. testFunc is applied only when the result is enumerated, which is after
			// Selectable has been restored.
			GetFirstEntityUnderMouse(mousePos, e => false, out var all);
			return from entity in all where testFunc(entity) select entity;
		}

		public IGraphicsEntity GetFirstEntityUnderMouse ( System.Drawing.Point mousePos, Func<IGraphicsEntity, bool> testFunc )
		{
			return GetFirstEntityUnderMouse(mousePos, testFunc, out var tested);
		}

		/// <summary>
		/// Returns the first entity where the given test method returns true. This list is produced from
		/// the entity closest to the camera (element 0) to the most distant entity from the camera (last element).
		/// The first element matching the filter function given will be also emitted. If any entities are
		/// lazily emitted from this enumerable, their Selectable property will be reset to true when
		/// the enumeration has exhausted or when the first matching entity is found.
		/// </summary>
		/// <param name="mousePos">The location to test against all entities on the scene.</param>
		/// <param name="testFunc">A test to each entity returning true if and only if the given entity should be returned from this method</param>
		/// <param name="entitiesTested">Entities that other parts of the underlying library thought could be intersected</param>
		/// <returns>A list of entities intersected from the given mouse coordinates. If no
		/// entities are intersected, this list is empty.</returns>
		public IGraphicsEntity GetFirstEntityUnderMouse ( System.Drawing.Point mousePos, Func<IGraphicsEntity, bool> testFunc, out IEnumerable<IGraphicsEntity> entitiesTested )
		{
			var entities = new List<IGraphicsEntity>();
			IGraphicsEntity foundEntity = null;
			IGraphicsEntity nextEntity;

			// Walks the stack of entities under the cursor from front to back. Each picked entity
			// is made unselectable, so the next GetEntityUnderMouse call returns the one behind
			// it. The walk ends when nothing is hit, when testFunc accepts an entity, or when an
			// entity that was already unselectable is picked.
			do
			{
				nextEntity = GetEntityUnderMouse(mousePos);
				if (nextEntity != null)
				{
					// Only entities that were selectable are collected, so setting Selectable back
					// to true below restores their prior state exactly. An unselectable entity,
					// such as an arrow from CreateArrowEntity, ends the whole pick and hides
					// everything behind it.
					if (nextEntity.Selectable)
					{
						nextEntity.Selectable = false;
						entities.Add(nextEntity);

						if (testFunc(nextEntity))
							foundEntity = nextEntity;
					}
					else
					{
						MSLog.Message("GetFirstEntityUnderMouse(): Picked an unselectable entity, cancelled scene pick.");
						nextEntity = null;
					}
				}
			}
			while (nextEntity != null && foundEntity == null);

			// Restores every entity that was hidden from picking during the walk. This must run
			// before returning, or those entities stay unpickable.
			foreach (IGraphicsEntity entity in entities) entity.Selectable = true;
			entitiesTested = entities;
			return foundEntity;
		}

		/// <summary>
		/// Returns a list of entities who have some part within a 4x4 pixel square centered on the mouse
		/// position specified. Note that this means that some entities specified in this call may not be
		/// underneath the mouse cursor itself.
		/// </summary>
		/// <param name="mousePos">The location to test against all entities on the scene.</param>
		/// <param name="rectSize">The size of a square centered on the mouse position to get all
		/// entities inside or intersecting</param>
		/// <returns>A list of entities intersected from the given mouse coordinates. If no
		/// entities are intersected, this list is empty.</returns>
		public IEnumerable<IGraphicsEntity> GetEntitiesUnderMouseFast ( System.Drawing.Point mousePos, int rectSize = 4 )
		{
			// Example: mouse (100,50) with size 4 gives a 4 by 4 square starting at (98,48). An
			// odd size such as 5 still starts at (98,48) but reaches one pixel further right and
			// down.
			var mousePosRect = new Rectangle(mousePos.X - rectSize / 2, mousePos.Y - rectSize / 2, rectSize, rectSize);
			var indexes = Viewport.GetAllCrossingEntities(mousePosRect);

			return from index in indexes where index >= 0 && index < Viewport.Entities.Count select WrapEntity(Viewport.Entities[index]);
		}
		#endregion

		#region Layers

		public IGraphicsLayerCollection Layers
		{
			get { return new EyeshotLayerCollection(viewport); }
		}

		/// <summary>
		/// Adds a layer to the 3D view.
		/// </summary>
		/// <param name="layerName">The name of the layer to add.</param>
		/// <returns>An interface representing the underlying graphics layer.</returns>
		public IGraphicsLayer AddLayer ( string layerName )
		{
			IGraphicsLayer gl = null;
			// Null or empty names, or a missing layer list, give null. An existing name returns a
			// wrapper of the existing layer without raising CollectionChanged.
			if (!string.IsNullOrEmpty(layerName) && Viewport.Layers != null)
			{
				var layers = Layers;
				if (!layers.Contains(layerName))
				{
					var eyeshotLayer = new Layer(layerName);
					Viewport.Layers.Add(eyeshotLayer);

					gl = new EyeshotLayerWrapper(eyeshotLayer);
					OnCollectionChanged();
				}
				else
				{
					foreach (var layer in Viewport.Layers)
					{
						if (layer.Name == layerName)
							return new EyeshotLayerWrapper(layer);
					}
				}
			}
			return gl;
		}

		/// <summary>
		/// Removes a given layer from the 3D view at the specified index.
		/// </summary>
		/// <param name="layerIdx">The index of the layer to remove.</param>
		public void RemoveLayer ( int layerIdx )
		{
			Viewport.Layers.Remove(layerIdx);
		}

		/// <summary>
		/// Removes a given layer from the 3D view with the specified name.
		/// </summary>
		/// <param name="layerName">Return of the layer to remove.</param>
		public void RemoveLayer ( string layerName )
		{
			if (Layers.Contains(layerName))
			{
				Viewport.Layers.Remove(layerName);
				OnCollectionChanged();
			}
		}

		/// <summary>
		/// Returns the visibility of a given layer name.
		/// </summary>
		/// <param name="layerName">The layer name to get the visibility of.</param>
		/// <returns>True if and only if the layer specified exists and is visible.</returns>
		public bool GetLayerVisible ( string layerName )
		{
			return Layers.Contains(layerName) && Layers[layerName].Visible;
		}

		/// <summary>
		/// Sets the visibility of a given layer name.
		/// </summary>
		/// <remarks>If the given layer name does not exist, it is not created.</remarks>
		/// <param name="layerName">The layer name to set the visibility of.</param>
		/// <param name="visible">The visibility to apply to the layer.</param>
		public void SetLayerVisible ( string layerName, bool visible )
		{
			if (Layers.Contains(layerName)) Layers[layerName].Visible = visible;
		}

		/// <summary>
		/// Removes all layers from the 3D view.
		/// </summary>
		private void ClearLayers ()
		{
			// OnCollectionChanged runs after the block ends so that, when not nested in another
			// update, the event is not suppressed.
			using (UpdateSceneBlock()) (Viewport.Layers).Clear();
			OnCollectionChanged();
		}

		#endregion

		#region Overriden Event dispatch methods

		/// <summary>
		/// Notifies subscribers that the collection of layers has changed.
		/// </summary>
		public event EventHandler CollectionChanged;
		protected virtual void OnVisibleSceneChanged ()
		{
			// Zooms are reconciled before the planes and bounding box are recalculated, so that
			// step sees a consistent camera.
			AdjustZooms();
			UpdateCameraAndRepaintViewLater();
			if (VisibleSceneChanged != null) VisibleSceneChanged(this, EventArgs.Empty);
		}

		protected virtual void OnToolFeedbackChanged ()
		{
			if (ToolFeedbackChanged != null) ToolFeedbackChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Ensures that the viewport shadows are set up correctly.
		/// </summary>
		/// <param name="e">The event args for the event fired</param>
		protected override void OnLoad ( EventArgs e )
		{
			base.OnLoad(e);

			Viewport.WaitCursorMode = viewportWaitCursorType.None;
			// Set before ViewLoaded is raised, so handlers see IsViewLoaded as true.
			viewportLoaded = true;
			Viewport.Shadow.Visible = false;

			if (ViewLoaded != null) ViewLoaded(this, EventArgs.Empty);
		}

		private void OnViewGotFocus ()
		{
			if (ViewGotFocus != null) ViewGotFocus(this, EventArgs.Empty);
		}

		private void OnViewLostFocus ()
		{
			if (ViewLostFocus != null) ViewLostFocus(this, EventArgs.Empty);
		}

		private void Viewport_CurrentToolChanged ( object sender, EventArgs e )
		{
			OnCurrentToolChanged();
		}

		private void OnCurrentToolChanged ()
		{
			if (CurrentToolChanged != null) CurrentToolChanged(this, EventArgs.Empty);
		}

		private void OnCommandKeyPressed ( WF.KeyEventArgs e )
		{
			if (CommandKeyPressed != null) CommandKeyPressed(this, e);
		}
		#endregion

		#region Helper methods (private)
		private void ClearBlocks ()
		{
			// The cache and the viewport blocks are cleared together, so the cache never returns a
			// removed block.
			blockMap.Clear();
			(Viewport.Blocks).Clear();
		}


		private Block GetArrowBlock ( double headRadius, double headLength, double tailRadius, double tailLength, int slices )
		{
			// Cache key for arrow blocks. Head sizes are formatted to three decimals in the
			// current culture, so heads differing by less than 0.001 share one block. Tail sizes
			// and slices use default formatting. Example: 0.5, 1, 0.2, 2, 12 gives
			// "arrow:0.500,1.000,0.2,2,12" in an English culture.
			var key = string.Format("arrow:{0:n3},{1:n3},{2},{3},{4}",
				headRadius, headLength, tailRadius, tailLength, slices);
			if (!blockMap.ContainsKey(key))
			{
				var block = new Block(key);

				// A zero or negative size for the tail or head leaves that part out of the block.
				if (tailRadius > 0 && tailLength > 0)
				{
					var mesh = new MineSchedMesh(meshNatureType.SmoothPlain, UseFastTransparency);
					mesh.MakeCylinder(tailRadius, tailLength, slices);
					// The parts take their color from the block reference, so the red set here is
					// replaced by the reference's color.
					mesh.LineTypeMethod = colorMethodType.byParent;
					mesh.ColorMethod = colorMethodType.byParent;
					mesh.Color = Color.Red;
					mesh.EdgeStyle = meshEdgeStyleType.OnlyEdges;
					block.Entities.Add(mesh);
				}
				
				if (headRadius > 0.0 && headLength > 0)
				{
					var arrowHead = new MineSchedMesh(meshNatureType.SmoothPlain, UseFastTransparency);
					arrowHead.MakeCone(headRadius, 0, headLength, slices);
					arrowHead.LineTypeMethod = colorMethodType.byParent;
					arrowHead.ColorMethod = colorMethodType.byParent;
					arrowHead.Color = Color.Red;
					arrowHead.EdgeStyle = meshEdgeStyleType.OnlyEdges;
					// The cone is lifted along +Z onto the end of the tail.
					arrowHead.Translate(0, 0, tailLength);
					block.Entities.Add(arrowHead);
				}

				blockMap[key] = block;
				Viewport.Blocks.Add(block);
			}

			return blockMap[key];
		}

		/// <summary>Adds an Eyeshot entity to the 3D view.</summary>
		private IGraphicsEntity AddEntity ( Entity entity, string layerName )
		{
			// A weak reference lets UncollectedCount count entities that are still alive without
			// keeping any of them alive.
			allCreatedEntities.Add(new WeakReference(entity));
			if (string.IsNullOrEmpty(layerName))
			{
				Viewport.Entities.Add(entity);
			}
			else
			{
				Viewport.Entities.Add(entity, Layers.IndexOf(layerName));
			}
			return WrapEntity(entity);
		}

		int UncollectedCount
		{
			get { return allCreatedEntities.Count(r => r.IsAlive); }
		}

		/// <summary>Adds an Eyeshot label to the 3D view.</summary>
		private IGraphicsLabel AddLabel ( LeaderAndText label, string layerName )
		{
			Viewport.Labels.Add(label);
			return WrapLabel(label);
		}

		/// <summary>Adds a Eyeshot image to the 3D view.</summary>
		private IGraphicsImage AddImage ( ImageOnly image, string layerName )
		{
			Viewport.Labels.Add(image);
			return WrapImage(image);
		}

		/// <summary>
		/// Wraps an EyeshotEntity in a new wrapper.
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		private IGraphicsEntity WrapEntity ( Entity entity )
		{
			// Checks run in order, and a later match replaces an earlier one. A new wrapper is
			// made on every call, so two wrappers of the same entity are distinct objects.
			IGraphicsEntity wrapper = null;

			var line = entity as MineSchedLine;
			if (line != null)
				wrapper = new EyeshotLineEntityWrapper(line);

			var point = entity as SmoothPoint;
			if (point != null)
				wrapper = new EyeshotPointWrapper(point);

			var sMesh = entity as MineSchedMesh;
			if (sMesh != null)
				wrapper = new EyeshotMeshEntityWrapper(sMesh);

			var reference = entity as MineSchedBlockReference;
			if (reference != null)
				wrapper = new EyeshotBlockReferenceWrapper(reference);

			if (wrapper == null)
				wrapper = new EyeshotEntityWrapper(entity);

			return wrapper;
		}

		/// <summary>
		/// Wraps an MineSchedLabel in a new wrapper.
		/// </summary>
		/// <param name="label"></param>
		/// <returns></returns>
		private IGraphicsLabel WrapLabel ( LeaderAndText label )
		{
			return new EyeshotLabelWrapper(label);
		}

		/// <summary>
		/// Wraps an MineSchedImage in a new wrapper.
		/// </summary>
		/// <param name="image"></param>
		/// <returns></returns>
		private IGraphicsImage WrapImage ( ImageOnly image )
		{
			return new EyeshotImageWrapper(image);
		}

		private IGraphicsLabel WrapLabel ( Label label )
		{
			var lat = label as LeaderAndText;
			var io = label as ImageOnly;

			if (lat != null) return WrapLabel(lat);
			if (io != null) return WrapImage(io);

			// Labels of any other type wrap to null, so Labels can yield null items.
			return null;
		}

		#endregion

		#region Event dispatch

		private void OnCollectionChanged ()
		{
			// Suppressed while a scene update is in progress and not raised afterwards.
			// ClearLayers called from ClearScene therefore raises nothing.
			if (!IsUpdatingScene && CollectionChanged != null)
				CollectionChanged(this, EventArgs.Empty);
		}
		#endregion
		#region IGraphics3D Implementation

		public bool CancelTool ()
		{
			return viewport.CancelTool();
		}

		/// <summary>
		/// Points the camera at a view closest to one of the axial planes, making it face perfectly
		/// towards one of the three.
		/// </summary>
		/// <remarks>
		/// This method differs from SetView() in that it rounds to the closest viewable major plane,
		/// rather than a major plane that actually faces the crrent plane. E.g. if the Y axis is up
		/// in the current view, SetView(X) will point the camera towards the XY plane (Y=0) with Y pointing
		/// towards the top of the screen, whereas ViewClosestMajorPlane() will point the camera towards the
		/// XZ plane (Z=0) facing downwards.
		/// </remarks>
		public void ViewClosestMajorPlane ()
		{
			var rotation = Viewport.Camera.Rotation.ToTransformation();
			var rotVector = (rotation * new Vector3D(1, 0, 0)).ToMineSchedVector();

			var loDict = new Dictionary<viewType, Vector3>
			{
				{ viewType.Top, new Vector3(0, 0, 1) }, // XY Plane
				{ viewType.Bottom, new Vector3(0, 0, -1) }, // -XY
				{ viewType.Front, new Vector3(0, -1, 0) }, // XZ plane
				{ viewType.Back, new Vector3(0, 1, 0) }, // -XZ
				{ viewType.Left, new Vector3(1, 0, 0)}, //YZ
				{ viewType.Right, new Vector3(-1, 0, 0) } //-YZ
			};

			// The camera rotation is applied to the X axis and the result is compared with each
			// view direction. The view with the largest dot product is chosen.
			var closest = loDict.Max(pair => Vector3.Dot(pair.Value, rotVector), pair => pair.Key);

			Viewport.SetView(closest);
			OnVisibleSceneChanged();
		}

		/// <summary>
		/// Enqueues an action to be executed before the UI or 3D viewport is painted next.
		/// If the method was already queued for execution, its priority will be raised to that specified.
		/// This method repaints the view at the point in the future when all commands queued have completed
		/// execution.
		/// </summary>
		/// <paramref name="priority">The priority to execute this action before others executing before the
		/// viewport is repainted.</paramref>
		/// <paramref name="action">The action to execute before the next viewport paint.</paramref>
		/// <remarks>
		/// The low-level prepaint Windows API is only called if the control supports it. This
		/// method is therefore safe to call on machines with non-standards-compliant graphics drivers.
		/// </remarks>
		/// <seealso cref="MineSched.WinForms.PrePaintActionQueue.Add(MineSched.Util.ActionPriority,System.Action)"/>
		public void RepaintLaterWithAction ( ActionPriority priority, System.Action action )
		{
			updateQueue.Add(priority, action);
			// The invalidate is posted to the idle queue, so the repaint happens once the
			// application goes idle and the queued action runs before it.
			IdleActionQueue.Default.Add(Viewport.Invalidate);
		}

		public void RenderToFile ( float dpiScale, string fileName, System.Drawing.Imaging.ImageFormat format )
		{
			Viewport.RenderToFile(dpiScale, fileName, format);
		}
		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private MineSchedViewport viewport;

		protected override void Dispose ( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent ()
		{
			this.viewport = new MineSchedViewport();
			this.SuspendLayout();
			// 
			// viewport
			// 
			this.viewport.AmbientLight = System.Drawing.Color.FromArgb(50, 50, 50);
			this.viewport.Cursor = System.Windows.Forms.Cursors.Default;
			this.viewport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewport.Location = new System.Drawing.Point(0, 0);
			this.viewport.Name = "viewport";
			this.viewport.Size = new System.Drawing.Size(570, 402);
			this.viewport.TabIndex = 0;
			// 
			// Graphics3DEyeshotControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.viewport);
			this.Name = "Graphics3DEyeShotControl";
			this.Size = new System.Drawing.Size(570, 402);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
