/*
 * Checks geometry sources and polyline layers before loading. The surface and solids entry points
 * share one private routine. It opens a GeometryFileReader and rejects sources with no
 * trisolations, then runs a validation chosen by the caller. Errors and prompts from
 * LocationEditor appear only when showSaveDialog is true.
 */
using System;
using System.Linq;
using MineSched.Util.Geometry;
using MineSched.Util.Shared.Geometry;

namespace MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor
{
    public class ConstraintEditorHelper
    {
        public static bool ContinueLoadingAfterSurfaceValidation(IGeometrySource geometrySource, bool showSaveDialog = true)
        {
            // Passing false for isSolid selects the surface error message when the source has no
            // trisolations.
            return ContinueLoadingAfterValidation(geometrySource, r => r.ValidateSurface(), false, showSaveDialog);
        }

        public static bool ContinueLoadingAfterSolidsValidation(IGeometrySource geometrySource, bool showSaveDialog = true)
        {
            return ContinueLoadingAfterValidation(geometrySource, r => r.ValidateSolids(), true, showSaveDialog);
        }

        public static bool IsPolygonClosed(Layer layer)
        {
            try
            {
                // True only when a group is itself closed and also holds at least one closed
                // polyline. A closed polyline inside an open group does not count.
                return layer.PolylineGroups.Any(p => p.Value.IsClosed && p.Value.Polylines.Any(q => q.IsClosed));
            }
            catch(Exception)
            {
                return false;
            }
        }

        public static bool ContainsAnyPolygon(Layer layer)
        {
            try
            {
                // True when any group holds a polyline, closed or open. An empty PolylineGroups
                // gives false.
                return layer.PolylineGroups.Any(p => p.Value.Polylines.Any());
            }
            catch (Exception)
            {
                return false;
            }
        }

        static bool ContinueLoadingAfterValidation(IGeometrySource geometrySource, Func<MineSched.Util.Shared.Geometry.GeometryFileReader, bool> validateCallback, bool isSolid, bool showSaveDialog)
        {
            var cursor = System.Windows.Forms.Cursor.Current;
            // The cursor is saved first so the finally block can restore it on every exit,
            // including an exception from the reader.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                using (var reader = new MineSched.Util.Shared.Geometry.GeometryFileReader(geometrySource, true))
                {
                    if (!reader.HasTrisolations)
                    {
                        if (showSaveDialog == false)
                        {
                            return false;
                        }
                        if (isSolid)
                        {
                            MineSched.UI.Production.ScheduleSetup.Detail.LocationEditor.ShowInvalidSolidFileError();
                        }
                        else
                        {
                            MineSched.UI.Production.ScheduleSetup.Detail.LocationEditor.ShowInvalidSurfaceFileError();
                        }
                        return false;
                    }

                    if (!validateCallback(reader))
                    {
                        // The && short-circuits: without dialogs, a failed validation returns
                        // false and no prompt appears. Otherwise the user's answer to the prompt
                        // decides whether loading continues.
                        return showSaveDialog && MineSched.UI.Production.ScheduleSetup.Detail.LocationEditor.PromptInvalidGeometry(reader, isSolid);
                    }
                }

                return true;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cursor;
            }
        }
    }
}
