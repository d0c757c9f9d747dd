using System.Drawing;
using System.Collections.Generic;
using MineSched.Maths;
using System;

namespace MineSched.Graphics3D
{
    /// <summary>
    /// Defines an IGraphics and its overlay to the 3D world, and provides all functionality to manage them.
    /// </summary>
    public interface IGraphics3D
    {
        #region Events

        /// <summary>
        /// Occurs when the IGraphics's visible scene changes.
        /// </summary>
        event EventHandler VisibleSceneChanged;

        /// <summary>
        /// Occurs when the IGraphics has finished loading.
        /// </summary>
        event EventHandler ViewLoaded;

        /// <summary>
        /// Occurs when the IGraphics gets focus.
        /// </summary>
        event EventHandler ViewGotFocus;

        /// <summary>
        /// Occurs when the IGraphics loses focus.
        /// </summary>
        event EventHandler ViewLostFocus;

        #endregion

        #region Properties

        /// <summary>
        /// Matches the ViewLoaded event; check it before subscribing, so a view that has already
        /// loaded is not waited on.
        /// </summary>
        bool IsViewLoaded { get; }
        bool IsViewFocused { get; }
        IGraphicsLayerManager LayerManager { get; }
        /// <summary>
        /// Labels and images do not implement IGraphicsEntity, so they appear in Labels, not here,
        /// and are removed and disposed through their own overloads.
        /// </summary>
        IEnumerable<IGraphicsEntity> Entities { get; }
        /// <summary>
        /// IGraphicsImage derives from IGraphicsLabel, so images are listed here along with text
        /// labels.
        /// </summary>
        IEnumerable<IGraphicsLabel> Labels { get; }
        /// <summary>
        /// Relates to UpdateSceneBlock, whose returned IDisposable updates the scene when it is
        /// disposed. Wrap batches of creates and removes in a using block so that only one update
        /// follows.
        /// </summary>
        bool IsUpdatingScene { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Temporarily suspends the current IGraphics's scene from updating.
        /// </summary>
        /// <returns>An IDisposable of a block that will cause the IGraphics to update the scene upon disposal.</returns>
        IDisposable UpdateSceneBlock();

        /// <summary>
        /// Clears the IGraphics's current scene.
        /// </summary>
        void ClearScene();

        /// <summary>
        /// Updates the 3D camera and repaints the view on the next available Windows message.
        /// </summary>
        void UpdateCameraAndRepaintViewLater();

        /// <summary>
        /// Repaints the IGraphics on the next Windows message.
        /// </summary>
        void RepaintViewLater();

        /// <summary>
        /// Repaints the IGraphics now.
        /// </summary>
        void RepaintViewNow();

        /// <summary>
        /// Gets/Sets the IGraphics's current 3D tool.
        /// </summary>
        Tool3D CurrentTool { get; set; }

        /// <summary>
        /// Gets the IGraphics's current orbit tool.
        /// </summary>
        Tool3D OrbitTool { get; }

        /// <summary>
        /// Gets the IGraphics's current datum.
        /// </summary>
        Vector3 Datum { get; }

        /// <summary>
        /// Creates a new IGraphicsLabel, adding it to the IGraphics's scene.
        /// </summary>
        IGraphicsLabel CreateLabel(Vector3 location, string text, Font textFont, Color textColor, int distance, string layerName);

        /// <summary>
        /// Creates a new IGraphicsImage, adding it to the IGraphics's scene.
        /// </summary>
        IGraphicsImage CreateImage(Vector3 location, Bitmap image, Point hotspot, string layerName);

        /// <summary>
        /// Creates an arrow, adding it to the IGraphics's scene.
        /// </summary>
        IGraphicsEntity CreateArrowEntity(Vector3 targetPoint, Vector3 directionToPoint, double headRadius, double headLength, double tailRadius, double tailLength, int slices, string layerName);

        /// <summary>
        /// Creates a new IGraphicsLineEntity, adding it to the IGraphics's scene.
        /// </summary>
        IGraphicsLineEntity CreatePolyLineEntity(Vector3[] points, bool closed, string layerName);

        /// <summary>
        /// Creates a mesh entity from the given triangle mesh, layer name and appearance options, adding it to the IGraphics's scene.
        /// </summary>
        IGraphicsEntity CreateMeshEntity(string name, MineSched.Maths.TriangleMesh mesh, string layerName, MeshAppearanceOptions colourOptions);

        /// <summary>
        /// Creates a new mesh entity created from the given triangle mesh with the given color.
        /// </summary>
        IGraphicsEntity CreateMeshEntity(MineSched.Maths.TriangleMesh mesh, Color color);

        /// <summary>
        /// Creates a new point entity given a point, size and layername, adding it to the IGraphics's scene.
        /// </summary>
        IGraphicsPointEntity CreatePoint(Maths.Vector3 point, float size, string layerName);

        /// <summary>
        /// Creates a new mesh entity created from polylines extruded by the given delta.
        /// </summary>
        IGraphicsEntity ExtrudePolyLineEntity(string name, Vector3[] points, Vector3 delta, string layerName, MeshAppearanceOptions options, out MineSched.Maths.TriangleMesh mesh, bool createEntity = true);

        /// <summary>
        /// Applies the given appearance options to the given mesh entity.
        /// </summary>
        /// <param name="meshEntity">The mesh entity whose appearance you want to adjust.</param>
        /// <param name="meshOptions">The appearance options to change the mesh entity to.</param>
        void SetMeshEntityAppearance(IGraphicsEntity meshEntity, MeshAppearanceOptions meshOptions);

        /// <summary>
        /// Gets the world-space center of the entity.
        /// </summary>
        /// <param name="entity">The entity to perform the operation on.</param>
        /// <returns>The center of the bounding box of the entity.</returns>
        Vector3 GetEntityCentre(IGraphicsEntity entity);

        /// <summary>
        /// Removes the given IGraphicsEntity from the IGraphics's scene.
        /// </summary>
        void Remove(IGraphicsEntity entity);

        /// <summary>
        /// Removes the given collection of IGraphicsEntities from the IGraphics's scene.
        /// </summary>
        void Remove(IEnumerable<IGraphicsEntity> toRemove);

        /// <summary>
        /// Removes the given IGraphicsLabel from the IGraphics's scene.
        /// </summary>
        void Remove(IGraphicsLabel label);

        /// <summary>
        /// Removes the given collection of IGraphicsLabels from the IGraphics's scene.
        /// </summary>
        void Remove(IEnumerable<IGraphicsLabel> toRemove);

        /// <summary>
        /// Perform a ray cast to find a single entity underneath the given mouse position.
        /// </summary>
        IGraphicsEntity GetEntityUnderMouse(Point mousePos);

        /// <summary>
        /// Perform a ray cast to find a collection of entities underneath the given mouse position, trading accurracy for speed.
        /// </summary>
        IEnumerable<IGraphicsEntity> GetEntitiesUnderMouseFast(Point mousePos, int rectSize = 4);

        /// <summary>
        /// Perform a ray cast to find a collectoin of entities underneath the given mouse position.
        /// </summary>
        IEnumerable<IGraphicsEntity> GetEntitiesUnderMouse(Point mousePos);

        /// <summary>
        /// Perform a ray cast to find a collection of entities underneath the given mouse position, using the provided callback to test each found entity.
        /// </summary>
        IEnumerable<IGraphicsEntity> GetEntitiesUnderMouse(Point mousePos, Func<IGraphicsEntity, bool> testFunc);

        /// <summary>
        /// Returns the first entity found at the given position on the screen.
        /// </summary>
        /// <param name="mousePos">The position on the screen to search at.</param>
        /// <param name="testFunc">The callback to use to test each entity found at the position.</param>
        /// <returns>The first entity found that satisfies the provided callback.</returns>
        IGraphicsEntity GetFirstEntityUnderMouse(Point mousePos, Func<IGraphicsEntity, bool> testFunc);

        /// <summary>
        /// Returns the first entity found at the given position on the screen.
        /// </summary>
        /// <param name="mousePos">The position on the screen to search at.</param>
        /// <param name="testFunc">The callback to use to test each entity found at the position.</param>
        /// <param name="entitiesTested">An out parameters used to return the list entities that were encountered while searching.</param>
        /// <returns>The first entity found that satisfies the provided callback.</returns>
        IGraphicsEntity GetFirstEntityUnderMouse(Point mousePos, Func<IGraphicsEntity, bool> testFunc, out IEnumerable<IGraphicsEntity> entitiesTested);

        /// <summary>
        /// Projects a world point into the IGraphics frustum's space.
        /// </summary>
        /// <param name="point">The world space point to project into the IGraphics frustum.</param>
        /// <returns>A projected point in the IGraphic's frustum.</returns>
        PointF WorldToScreen(Vector3 point);

        /// <summary>
        /// Calculates the frustum used to project a rendered object into the 3D world.
        /// </summary>
        /// <param name="space">The coordinate space in which to do the calculation</param>
        /// <returns>Two points that define the area on the screen that is being rendered.</returns>
        Frustum ScreenToFrustum(CoordinateSpace space);

        /// <summary>
        /// Calculates the frustum used to project a rendered object into the 3D world.
        /// </summary>
        /// <param name="topLeft">The top-left corner of the area to find the frustum for.</param>
        /// <param name="bottomRight">The bottom-right corner of the area to find the frustum for.</param>
        /// <param name="space">The coordinate space in which to do the calculation</param>
        /// <returns>Two points that define the area on the screen that is being rendered.</returns>
        Frustum ScreenToFrustum(Point topLeft, Point bottomRight, CoordinateSpace space);

        /// <summary>
        /// Zoom the IGraphics's camera to show have the scene completely fit on the screen.
        /// </summary>
        void ZoomToExtents();

        /// <summary>
        /// Zoom the IGraphics's camera to show the given collection of objects completely on the screen.
        /// </summary>
        void ZoomToObjects(IEnumerable<object> objects);

        /// <summary>
        /// Copies a rendering of the scene to the clipboard.
        /// </summary>
        void CopyScreenshotToClipboard();

        /// <summary>
        /// Move the camera to the specified target location.
        /// </summary>
        void MoveCameraToPoint(Vector3 target);

        /// <summary>
        /// Sets the datum (origin) of the IGraphics.
        /// </summary>
        /// <param name="origin">New origin for the scene. </param>
        void SetDatum(Vector3 origin);

        /// <summary>
        /// Explicitly disposes of the given entity, freeing resources being used by it.
        /// </summary>
        /// <param name="entity">The entity to dispose of.</param>
        void Dispose(IGraphicsEntity entity);

        /// <summary>
        /// Explicitly disposes of the given label, freeing resources being used by it.
        /// </summary>
        /// <param name="label">The label to dispose of.</param>
        void Dispose(IGraphicsLabel label);
        #endregion
    }
}
