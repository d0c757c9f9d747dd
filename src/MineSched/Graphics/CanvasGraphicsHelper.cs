/*
 * Static helpers shared by the canvas drawers: they build DTM mesh entities and register DTM
 * definitions, work out display points on headings and location meshes, sample curved sequence
 * links as Bezier curves, assemble parameter label text and compose resource icon strips. Headings
 * are resolved through DistanceHelpers and HeadingHelper, while locations and DTMs go through
 * TriangleMeshCache. Any point query on a location with no cached mesh therefore falls back to a
 * default Vector3. The colour and arrow-size properties are static state shared by every caller in
 * the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Maths;
using MineSched.Util;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Logic.Development;
using MineSched.Logic;
using System.Globalization;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.Scheduling;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Graphics
{
    public static class CanvasGraphicsHelper
    {
        /// <summary>
        /// Added to a location's centre triangle midpoint in GetLocationParameterLabelPoint, so
        /// parameter labels sit apart from the point used for the location itself.
        /// </summary>
        private static readonly Vector3 LabelShift = new Vector3(3, 3, 3);

        /// <summary>
        /// Backing values for the static colour and arrow-size properties below; because they are
        /// static, one value is shared by every canvas.
        /// </summary>
        private static Color parametersColour = Color.DarkBlue;
        private static Color trackedActualsColor = Color.Brown;
        private static Color simpleSequencesColor = Color.Black;
        private static Color manualSequencesColor = Color.Brown;
        private static double manualSequenceArrowSize = 2;

        /// <summary>
        /// Prefers the filtered setup's items, then the development design's items, and otherwise
        /// returns an empty array, so callers can enumerate the result without a null check.
        /// </summary>
        public static IEnumerable<INamedObject> FilteredScheduleItems(this ICanvasView canvas)
        {
            if (canvas.FilteredScheduleSetup != null) return canvas.FilteredScheduleSetup.ScheduleItems;
            else if (canvas.DevelopmentSetup != null && canvas.DevelopmentSetup.Design != null) return canvas.DevelopmentSetup.Design.ScheduleItems;
            else return new INamedObject[0];
        }

        public static IGraphicsEntity CreateDTMEntity(this IGraphics3D graphicsView, DTMDefinition dtm, string layerName)
        {
            IGraphicsEntity entity = null;

            // A null mesh means nothing can be drawn; the method then returns a null entity
            // without creating a layer, so callers must check the result.
            TriangleMesh _mesh = TriangleMeshCache.Get(dtm);

            if (_mesh != null)
            {
                // Creates the target layer on first use, so the mesh entity is always placed on an
                // existing layer.
                if (!graphicsView.LayerManager.Layers.Contains(layerName)) graphicsView.LayerManager.AddLayer(layerName);

                entity = graphicsView.CreateMeshEntity(dtm.GeometrySource.FinalAddress, _mesh, layerName, GetAppearance(dtm));
                // Visibility mirrors the definition's Visible flag, and the surface is made
                // non-selectable so it cannot be picked.
                entity.Visible = dtm.Visible;
                entity.Selectable = false;
            }

            return entity;
        }

        /// <summary>
        /// Solid mode combines Alpha with Colour1 into one ARGB colour, and VerticalGradient passes
        /// Colour1 and Colour2 as a pair without using Alpha. Any other mode throws
        /// NotImplementedException, including when it is reached from DTMDrawer's colour updates.
        /// </summary>
        public static MeshAppearanceOptions GetAppearance(this DTMDefinition dtm)
        {
            if (dtm.ColourMode == DTMDefinition.DTMColourMode.Solid) return new MeshAppearanceOptions(Color.FromArgb(dtm.Alpha, dtm.Colour1));
            else if (dtm.ColourMode == DTMDefinition.DTMColourMode.VerticalGradient) return new MeshAppearanceOptions(dtm.Colour1, dtm.Colour2);
            else throw new NotImplementedException("Do not know how to handle dtm colour type " + dtm.ColourMode);
        }

        /// <summary>
        /// Registers a file-based DTM under the schedule's working directory unless a definition
        /// with an equal geometry source already exists. Returns true only when a new definition
        /// was added, so a second call with the same file returns false and changes nothing.
        /// </summary>
        public static bool CreateDTMDefinition(this ScheduleDefinition schedule, string filename)
        {
            bool actionPerformed = false;
            FileGeometrySource geometrySource = new FileGeometrySource(schedule.WorkingDirectory, filename);
            DTMDefinition dtm = schedule.DevelopmentSetup.DTMDefinitions.FirstOrDefault(d => object.Equals(d.GeometrySource, geometrySource));

            if (dtm == null)
            {
                dtm = new DTMDefinition() { GeometrySource = new FileGeometrySource(schedule.WorkingDirectory, filename) };
                schedule.DevelopmentSetup.DTMDefinitions.Add(dtm);
                actionPerformed = true;
            }

            return actionPerformed;
        }

        /// <summary>
        /// Uses the same duplicate check for an arbitrary geometry source; a null source adds
        /// nothing and returns false.
        /// </summary>
        public static bool CreateDTMDefinition(this ScheduleDefinition schedule, MineSched.Util.Shared.Geometry.IGeometrySource geometrySource)
        {
            bool actionPerformed = false;

            if (geometrySource != null)
            {
                DTMDefinition dtm = schedule.DevelopmentSetup.DTMDefinitions.FirstOrDefault(d => d.GeometrySource.Equals(geometrySource));
                if (dtm == null)
                {
                    dtm = new DTMDefinition() { GeometrySource = geometrySource };
                    schedule.DevelopmentSetup.DTMDefinitions.Add(dtm);
                    actionPerformed = true;
                }
            }

            return actionPerformed;
        }


        /// <summary>
        /// Samples a cubic Bezier from cp0 to cp3 at 20 values of t with step 1/19, so the first
        /// and last samples are cp0 and cp3. Each inner control point sits 0.3 of the chord length
        /// from its end, along the chord direction rotated by 60 about the horizontal
        /// perpendicular. Because the target side uses the reversed chord, the two control points
        /// mirror each other about the midpoint. E.g. cp0=(0,0,0), cp3=(10,0,0): both offsets are 3
        /// long and the curve is symmetric about x=5.
        /// </summary>
        public static Vector3[] CreateSequenceCurve(Vector3 cp0, Vector3 cp3)
        {
            double cpDistApart = (cp3 - cp0).Length * 0.3;

            Vector3 upFurthestFromSourceCentre = new Vector3(0.0, 0.0, 1.0);

            Vector3 forwardFromSourceCentre = (cp3 - cp0).Normalised();
            Vector3 rightFromSourceCentre = Vector3.Cross(forwardFromSourceCentre, upFurthestFromSourceCentre);
            Vector3 upFromSourceCentre = Vector3.Rotate(forwardFromSourceCentre, rightFromSourceCentre, 60);

            Vector3 forwardFromTargetCentre = (cp0 - cp3).Normalised();
            Vector3 rightFromTargetCentre = Vector3.Cross(forwardFromTargetCentre, upFurthestFromSourceCentre);
            Vector3 upFromTargetCentre = Vector3.Rotate(forwardFromTargetCentre, rightFromTargetCentre, 60);

            Vector3 cpp1 = cp0 + (upFromSourceCentre * cpDistApart);
            Vector3 cpp2 = cp3 + (upFromTargetCentre * cpDistApart);

            Vector3[] points = new Vector3[20];

            double posInc = 1.0 / 19.0;

            for (int i = 0; i < 20; i++)
            {
                //Cubic bezier curve
                double t = i * posInc;

                // These are the power-form coefficients, so point = a·t³ + b·t² + c·t + cp0. At
                // t=1, a+b+c equals cp3-cp0, so the last sample lands on cp3 up to rounding.
                double cx = (3 * (cpp1.X - cp0.X));
                double bx = (3 * (cpp2.X - cpp1.X)) - cx;
                double ax = cp3.X - cp0.X - cx - bx;

                double cy = (3 * (cpp1.Y - cp0.Y));
                double by = (3 * (cpp2.Y - cpp1.Y)) - cy;
                double ay = cp3.Y - cp0.Y - cy - by;

                double cz = (3 * (cpp1.Z - cp0.Z));
                double bz = (3 * (cpp2.Z - cpp1.Z)) - cz;
                double az = cp3.Z - cp0.Z - cz - bz;

                double tx = ax * (t * t * t) + bx * (t * t) + cx * t + cp0.X;
                double ty = ay * (t * t * t) + by * (t * t) + cy * t + cp0.Y;
                double tz = az * (t * t * t) + bz * (t * t) + cz * t + cp0.Z;

                points[i] = new Vector3(tx, ty, tz);
            }

            return points;
        }

        /// <summary>
        /// The position is interpolated exactly at the given distance, but Up, Forward and Right
        /// come from the point at FindIndexBefore's index. That index is clamped into the point
        /// array: a result of -1 uses point 0, and one past the end uses the last point.
        /// </summary>
        public static PointOnPath GetPointOnHeading(Heading heading, double distance)
        {
            PointOnPath[] points = PointOnPath.FromPoints(heading);

            int i = DistanceHelpers.FindIndexBefore(heading, distance);
            i = Math.Max(i, 0);
            i = Math.Min(i, points.Length - 1);

            return new PointOnPath() { Position = DistanceHelpers.GetPointAlong(heading, distance), Up = points[i].Up, Forward = points[i].Forward, Right = points[i].Right };
        }

        public static Color ParametersColor
        {
            get { return CanvasGraphicsHelper.parametersColour; }
            set { CanvasGraphicsHelper.parametersColour = value; }
        }

        public static Color TrackedActualsColor
        {
            get { return CanvasGraphicsHelper.trackedActualsColor; }
            set { CanvasGraphicsHelper.trackedActualsColor = value; }
        }

        /// <summary>
        /// ConnectionsDrawer reads this in DrawEntities, so a new colour appears only after the
        /// connections are redrawn.
        /// </summary>
        public static Color SimpleSequencesColor
        {
            get { return CanvasGraphicsHelper.simpleSequencesColor; }
            set { CanvasGraphicsHelper.simpleSequencesColor = value; }
        }

        public static Color ManualSequencesColor
        {
            get { return CanvasGraphicsHelper.manualSequencesColor; }
            set { CanvasGraphicsHelper.manualSequencesColor = value; }
        }

        public static double ManualSequencesArrowSize
        {
            get { return CanvasGraphicsHelper.manualSequenceArrowSize; }
            set { CanvasGraphicsHelper.manualSequenceArrowSize = value; }
        }

        /// <summary>
        /// A null previous snapshot makes the next method start from the heading's initial
        /// parameters, so every enabled value is labelled.
        /// </summary>
        public static List<string> GetInitialParameterLabelText(Heading heading, ScheduleDefinition schedule)
        {
            return CanvasGraphicsHelper.GetChangingParameterLabelText(heading, schedule, heading.InitialParameters, null);
        }

        /// <summary>
        /// Builds one label per enabled display parameter by comparing the snapshot before this
        /// parameter change with the combined snapshot after it. Nothing is produced unless a
        /// heading is given and the Parameters option is on. Labels that CreateLabel leaves null
        /// because the value is unchanged are dropped, and so are empty values.
        /// </summary>
        public static List<string> GetChangingParameterLabelText(Heading heading, ScheduleDefinition schedule, HeadingParameter parameter, ParametersSnapshot previousSnapshot)
        {
            List<string> labelText = new List<string>();

            DevelopmentSetup setup = schedule.DevelopmentSetup;
            DisplayOptions options = setup.DisplayOptions;

            if (heading != null && options[DisplayOptions.Option.Parameters])
            {
                //Need a snapshot for the heading to which the labels apply
                if (previousSnapshot == null) previousSnapshot = new ParametersSnapshot(parameter.Heading.InitialParameters);

                //Add the first set of label parameters
                ParametersSnapshot newSnapshot = previousSnapshot.CombineWith(parameter);

                if (options[DisplayOptions.StandardParameter.Width])
                {
                    // Width and Height read "0" without a profile; the invariant culture keeps the
                    // decimal separator independent of the user's locale.
                    labelText.Add(CreateLabel("Width", newSnapshot, previousSnapshot, s => { if (s.Profile == null) return "0"; return s.Profile.Width.ToString(System.Globalization.CultureInfo.InvariantCulture); }));
                }

                if (options[DisplayOptions.StandardParameter.Height])
                {
                    labelText.Add(CreateLabel("Height", newSnapshot, previousSnapshot, s => { if (s.Profile == null) return "0"; return s.Profile.Height.ToString(System.Globalization.CultureInfo.InvariantCulture); }));
                }

                if (options[DisplayOptions.StandardParameter.Density])
                {
                    labelText.Add(CreateLabel("Density", newSnapshot, previousSnapshot, s => s.Density.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                }

                if (options[DisplayOptions.StandardParameter.Profile])
                {
                    labelText.Add(CreateLabel("Profile", newSnapshot, previousSnapshot, s => s.Profile != null ? s.Profile.Name : String.Empty));
                }

                if (options[DisplayOptions.StandardParameter.Model])
                {
                    labelText.Add(CreateLabel("Model", newSnapshot, previousSnapshot, s => s.Model != null ? s.Model.Name : String.Empty));
                }

                foreach (UserDefinedParameterDefinition param in options.DisplayedOptionalParameters)
                {
                    // User-defined parameters are labelled only when this parameter change sets
                    // them, whereas standard parameters are compared whenever their option is on.
                    if (parameter[param] != null)
                    {
                        UserDefinedParameterDefinition localParam = param;
                        labelText.Add(CreateLabel(param.Name, newSnapshot, previousSnapshot, s => s[localParam] != null ? s[localParam].ToString() : String.Empty));
                    }
                }

                previousSnapshot = newSnapshot;
            }

            return labelText.Where(l => !String.IsNullOrEmpty(l)).ToList();
        }

        /// <summary>
        /// A label is returned only when there is no previous snapshot, the new snapshot is at zero
        /// length along, or the value changed. At a positive length the label reads "Name=value";
        /// at zero length it is the bare value. E.g. Width 5 at length 0 gives "5"; Width 5 then 6
        /// at length 20 gives "Width=6"; Width 5 then 5 at length 20 gives null, which the caller
        /// filters out.
        /// </summary>
        private static string CreateLabel(string parameterName, ParametersSnapshot newSnapshot, ParametersSnapshot lastSnapshot, Func<ParametersSnapshot, string> getTextFunc)
        {
            string labelText = null;

            string lastValue = lastSnapshot != null ? getTextFunc(lastSnapshot) : String.Empty;
            string newValue = newSnapshot != null ? getTextFunc(newSnapshot) : String.Empty;

            if (lastSnapshot == null || newSnapshot.LengthAlong == 0 || lastValue != newValue)
            {
                if (newSnapshot != null && newSnapshot.LengthAlong > 0) labelText = String.Format("{0}={1}", parameterName, newValue);
                else labelText = newValue;
            }

            return labelText;
        }

        /// <summary>
        /// Lays the resource icons side by side in one 32-bit ARGB strip, each cell imageSize wide,
        /// in the dictionary's key order. Resources that are active and flagged true are drawn
        /// opaque; all others are drawn at half alpha. Returns null for a null or empty dictionary,
        /// or when any resource lacks an image. E.g. three resources at 16x16 give a 48x16 bitmap
        /// with the third icon at x=32. The caller is responsible for disposing the returned
        /// Bitmap.
        /// </summary>
        public static Bitmap CreateCompositeResourcesImage(IDictionary<MiningResource, bool> resources, System.Drawing.Size imageSize)
        {
            if (resources == null || resources.Count == 0 || resources.Keys.Any(r => r.Image == null)) return null;


            Bitmap b = new Bitmap(imageSize.Width * resources.Count(), imageSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b))
            {
                int counter = 0;
                foreach (MiningResource r in resources.Keys)
                {
                    Rectangle destRect = new Rectangle(new Point(counter * imageSize.Width, 0), imageSize);
                    if (r.Active && resources[r])
                    {
                        g.DrawImage(r.Image, destRect);
                    }
                    else DrawTransparentImage(g, r.Image, destRect, 0.5f);
                    counter++;
                }
            }

            return b;
        }

        /// <summary>
        /// Identity colour matrix except on the alpha diagonal, so each pixel keeps its RGB and has
        /// its alpha multiplied by the factor; 0.5 halves opacity.
        /// </summary>
        private static System.Drawing.Imaging.ColorMatrix GetAlphaMatrix(float alpha)
        {
            float[][] ptsArray = new float[][] {new float[] {1, 0, 0, 0, 0},
                                    new float[] {0, 1, 0, 0, 0},
                                    new float[] {0, 0, 1, 0, 0},
                                    new float[] {0, 0, 0, alpha, 0},
                                    new float[] {0, 0, 0, 0, 1}};

            return new System.Drawing.Imaging.ColorMatrix(ptsArray);
        }

        private static void DrawTransparentImage(System.Drawing.Graphics g, Image image, Rectangle r, float alpha)
        {
            System.Drawing.Imaging.ImageAttributes imgAttributes = new System.Drawing.Imaging.ImageAttributes();

            imgAttributes.SetColorMatrix(GetAlphaMatrix(alpha), System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
            // Scales the whole source image into r, with the alpha matrix applied to bitmap
            // colours only.
            g.DrawImage(image, r, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAttributes);
        }

        public static Vector3 GetClosestPoint(ISequenceNode sequenceNode, MineSched.Graphics3D.Mouse3DArgs args)
        {
            // Headings use HeadingHelper's nearest point to the mouse's current world value. Any
            // other node is cast to LocationDefinition and uses the mesh midpoint nearest that
            // value's Origin.
            return sequenceNode is Heading ? MineSched.Logic.Development.HeadingHelper.GetClosestPoint((Heading)sequenceNode, args.CurrentWorld).Point : CanvasGraphicsHelper.GetClosestPointOnLocation((LocationDefinition)sequenceNode, args.CurrentWorld.Origin);
        }

        public static Vector3 GetClosestPoint(ISequenceNode sequenceNode, double distanceAlong)
        {
            return sequenceNode is Heading ? MineSched.Logic.Development.HeadingHelper.GetClosestPoint((Heading)sequenceNode, distanceAlong).Point : CanvasGraphicsHelper.GetTriangleMidPointNearestToCentre(TriangleMeshCache.Get((LocationDefinition)sequenceNode));
        }

        /// <summary>
        /// Unlike GetClosestPoint, headings here use GetPointOnHeading's interpolated position,
        /// while locations use the midpoint nearest the mesh centre. A location without a cached
        /// mesh yields a default Vector3, so callers check CanGetValidSequenceNodePoint first.
        /// </summary>
        public static Vector3 GetSequenceNodePoint(ISequenceNode sequenceNode, double distanceAlong)
        {
            return sequenceNode is Heading ? CanvasGraphicsHelper.GetPointOnHeading((Heading)sequenceNode, distanceAlong).Position : CanvasGraphicsHelper.GetTriangleMidPointNearestToCentre(TriangleMeshCache.Get((LocationDefinition)sequenceNode));
        }

        public static bool CanGetValidSequenceNodePoint(ISequenceNode sequenceNode)
        {
            // True for headings whose centreline has points and for locations with a cached mesh;
            // any other node type gives false.
            return (sequenceNode is Heading && ((Heading)sequenceNode).Centreline.Points.Any()) || (sequenceNode is LocationDefinition && TriangleMeshCache.Get((LocationDefinition)sequenceNode) != null);
        }

        /// <summary>
        /// Starts from the midpoint nearest the mesh centre and replaces it with the midpoint
        /// nearest otherPoint when one is given. With no mesh, it returns a default Vector3.
        /// </summary>
        public static Vector3 GetClosestPointOnLocation(LocationDefinition location, Vector3? otherPoint)
        {
            Vector3? point = null;

            TriangleMesh mesh = TriangleMeshCache.Get(location);

            if (mesh != null)
            {
                point = mesh.TriangleMidPointNearestToCentre;

                if (otherPoint.HasValue) point = mesh.GetTriangleMidPointNearestTo(otherPoint.Value);
            }

            return point ?? new MineSched.Maths.Vector3();
        }

        /// <summary>
        /// Extension form that tolerates a null mesh by returning a default Vector3.
        /// </summary>
        public static Vector3 GetTriangleMidPointNearestToCentre(this TriangleMesh mesh)
        {
            Vector3 point = new Vector3();
            
            if (mesh != null) point = mesh.TriangleMidPointNearestToCentre;

            return point;
        }

        public static Vector3 GetLocationParameterLabelPoint(LocationDefinition location)
        {
            Vector3 point = new Vector3();

            TriangleMesh mesh = TriangleMeshCache.Get(location);

            // Without a cached mesh the label point stays a default Vector3, and LabelShift is not
            // applied.
            if (mesh != null) point = mesh.TriangleMidPointNearestToCentre + LabelShift;

            return point;
        }
    }
}
