/*
 * Draws each heading parameter as a point at its LengthAlong on its heading, with a label listing
 * the parameter values in force there. Items are ordered by heading and then by length. A snapshot
 * starts from the heading's initial parameters and absorbs each parameter after it is drawn, so
 * each label reflects every earlier parameter on the same heading. A map from heading to
 * parameters lets any change redraw every parameter on that heading, and each invalidation is
 * broadcast to the design.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Logic;
using MineSched.Logic.Development;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util.DynamicProperties;

namespace MineSched.Graphics
{
    public class HeadingParameterDrawer : DynamicBindingListDrawer<HeadingParameter, UserDefinedParameterDefinition>
    {
        public HeadingParameterDrawer(ICanvasView canvas, string layer)
            : base(canvas, layer)
        {
            Connect(Canvas.DevelopmentSetup.Design.Parameters);
        }

        protected override bool IsEntityDisplayEnabled
        {
            get { return Canvas.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.HeadingParameter]; }
        }

        protected override bool IsLabelDisplayEnabled
        {
            get
            {
                var displayOptions = Canvas.DevelopmentSetup.DisplayOptions;
                // Labels need both some displayed parameters and the parameter-label option.
                return displayOptions.HasDisplayedParameters && displayOptions[DisplayOptions.Option.ParameterLabel];
            }
        }

        protected override bool GetItemVisibility(HeadingParameter item)
        {
            bool isHeadingVisible;
            // A parameter is shown only if it has a heading and that heading has an entry in the
            // filtered heading lookup. Otherwise it is hidden.
            if (item.Heading != null && Canvas.FilteredScheduleSetup.HeadingsCache.VisibilityLookup.TryGetValue(item.Heading, out isHeadingVisible))
            {
                return isHeadingVisible;
            }

            return false;
        }

        public override void Connect()
        {
            // Initial parameters are the starting point of every snapshot on their heading, so
            // edits there must invalidate the labels along that heading.
            this.Canvas.DevelopmentSetup.Design.InitialParameters.ItemPropertyChanged += InitialParametersOnItemPropertyChanged;
            this.Canvas.DevelopmentSetup.Design.InitialParameters.ListChanged += InitialParametersOnListChanged;

            base.Connect();
        }

        public override void Disconnect()
        {
            this.Canvas.DevelopmentSetup.Design.InitialParameters.ItemPropertyChanged -= InitialParametersOnItemPropertyChanged;
            this.Canvas.DevelopmentSetup.Design.InitialParameters.ListChanged -= InitialParametersOnListChanged;

            // Clearing the map makes the next BeforeDraw rebuild it from scratch.
            headingToChangedParametersMap.Clear();
            base.Disconnect();
        }

        public override void OnDisplayOptionParametersChanged()
        {
            MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
        }

        public override void OnHeadingPropertiesChanged(Heading[] headings)
        {
            // This also goes through InvalidateDependentItems, so the design receives a
            // headings-changed broadcast with this drawer as sender.
            InvalidateDependentItems(headings);
        }

        public override void OnHeadingParametersReset()
        {
            MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
        }

        protected override void OnListReset()
        {
            ClearGraphics();
            // The map is emptied so that BeforeDraw rebuilds it from the reset list.
            this.headingToChangedParametersMap.Clear();
            MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
        }

        /// <summary>
        /// Grouping by heading lets BeforeDrawItem reset the snapshot only when the heading
        /// changes. Ascending LengthAlong means each snapshot holds exactly the parameters that
        /// come earlier along the heading.
        /// </summary>
        protected override IEnumerable<HeadingParameter> GetCustomDrawOrder(IEnumerable<HeadingParameter> itemsToDraw)
        {
            // order so that snapshots can be made more efficiently
            return itemsToDraw
                .OrderBy(p => p.Heading)
                .ThenBy(p => p.LengthAlong)
                .ToArray();
        }

        protected override void OnListItemAdded(HeadingParameter item)
        {
            base.OnListItemAdded(item);

            // The new item is added to its heading's list before invalidation, so it is redrawn
            // together with the existing parameters on that heading.
            AddCachedParameter(item);
            InvalidateDependentItems(item);
        }

        protected override bool OnListItemChanged(ItemPropertyChangedEventArgs<HeadingParameter, UserDefinedParameterDefinition> e)
        {
            base.OnListItemChanged(e);

            // When a parameter moves from heading A to heading B, A's remaining parameters and all
            // of B's parameters, including the moved one, are marked for redrawing.
            if (e.PropertyName == "Heading")
            {
                var oldHeading = e.OldValue as Heading;
                if (oldHeading != null)
                {
                    // Removed from the old heading's list; it joins the new heading's list below.
                    List<HeadingParameter> oldList;
                    if (headingToChangedParametersMap.TryGetValue(oldHeading, out oldList))
                    {
                        oldList.Remove(e.Item);
                    }
                    InvalidateDependentItems(oldHeading);
                }

                var newHeading = e.NewValue as Heading;
                if (newHeading != null)
                {
                    AddCachedParameter(e.Item);
                    InvalidateDependentItems(newHeading);
                }
            }
            else
            {
                // Any other property change can alter the snapshot seen by later parameters on the
                // same heading, so the whole heading is invalidated.
                InvalidateDependentItems(e.Item);
            }
            // Returning true makes the base handler also mark this item and request a redraw.
            return true;
        }

        protected override void OnListItemRemoved(HeadingParameter item)
        {
            base.OnListItemRemoved(item);

            RemoveChangingParameter(item);
        }

        /// <summary>
        /// Maps a heading to the parameters on it. It is filled lazily in BeforeDraw and has no
        /// duplicate check, so it must be empty before a full rebuild.
        /// </summary>
        protected Dictionary<Heading, List<HeadingParameter>> headingToChangedParametersMap = new Dictionary<Heading, List<HeadingParameter>>();

        public static readonly Font ParameterLabelFont = new Font("Tahoma", 8);
        public static readonly Color ParameterChangeLabelColour = Color.FromArgb(90, 90, 90);

        protected override void BeforeDraw()
        {
            // A map with no headings is treated as not built.
            if (headingToChangedParametersMap.Count == 0)
            {
                UpdateParametersMap();
            }
            // The snapshot is cleared so that the first item drawn starts from its own heading's
            // initial parameters.
            currentSnapshot = null;
        }

        /// <summary>
        /// This per-draw state is shared, in order, by BeforeDrawItem, DrawEntities, DrawLabels and
        /// AfterDrawItem. It relies on the draw order from GetCustomDrawOrder.
        /// </summary>
        private ParametersSnapshot currentSnapshot;
        private Heading currentHeading;
        private Vector3 currentHeadingPoint;

        protected override bool BeforeDrawItem(HeadingParameter parameter)
        {
            if (currentHeading != parameter.Heading)
            {
                // starting a new heading
                currentSnapshot = null;
                currentHeading = parameter.Heading;
            }

            // anything other than zero
            if (parameter.LengthAlong > 0.0M)
            {
                // A LengthAlong of zero or below is not drawn. For example, 12.5M is converted to
                // 12.5 and resolved to the closest point on the heading.
                currentHeadingPoint = HeadingHelper.GetClosestPoint(parameter.Heading, (double)parameter.LengthAlong).Point;
                return true;
            }

            return false;
        }

        protected override void DrawEntities(HeadingParameter parameter, GraphicsItems graphics)
        {
            if (this.Canvas.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.HeadingParameter])
            {
                var point = this.View.CreatePoint(currentHeadingPoint, 8, EntityLayerName);
                // Data links the point back to its parameter, so a picked point can be resolved to
                // the model object.
                point.Data = parameter;
                graphics.AddEntity(point);
            }
        }

        protected override void DrawLabels(HeadingParameter parameter, GraphicsItems graphics)
        {
            if (IsPointVisible(currentHeadingPoint))
            {
                // GetSnapshot is called without an argument, so the label sees only the earlier
                // parameters. The current one is absorbed afterwards in AfterDrawItem.
                var labelText = CanvasGraphicsHelper.GetChangingParameterLabelText(parameter.Heading,
                    Canvas.Scenario.ScheduleDefinition, parameter, GetSnapshot());

                // When the helper returns no lines, no label is created.
                if (labelText.Any())
                {
                    var text = string.Join(Environment.NewLine, labelText.ToArray());
                    var label = View.CreateLabel(currentHeadingPoint, text, ParameterLabelFont, ParameterChangeLabelColour,
                        0, string.Empty);
                    graphics.AddLabel(label);
                }
            }
        }

        protected override void AfterDrawItem(HeadingParameter parameter)
        {
            // GetSnapshot dereferences currentHeading, so the call is guarded. For example, with
            // p1 at 10 and p2 at 20, p1's label uses the initial values and p2's label uses
            // initial plus p1.
            if (currentHeading != null)
            {
                GetSnapshot(parameter); // add this one to the snapshot, so that the snapshot for the next parameter will reflect this one
            }
        }

        private void UpdateParametersMap()
        {
            foreach (HeadingParameter parameter in AllElements)
            {
                AddCachedParameter(parameter);
            }
        }

        /// <summary>
        /// Null parameters and parameters without a heading are ignored. A heading's list is
        /// created the first time it is needed.
        /// </summary>
        private void AddCachedParameter(HeadingParameter parameter)
        {
            Heading relatedHeading = parameter != null ? parameter.Heading : null;
            if (relatedHeading != null)
            {
                List<HeadingParameter> headingParameters;
                if (!headingToChangedParametersMap.TryGetValue(relatedHeading, out headingParameters))
                {
                    headingParameters = new List<HeadingParameter>();
                    headingToChangedParametersMap[relatedHeading] = headingParameters;
                }

                headingParameters.Add(parameter);
            }
        }

        private void InitialParametersOnItemPropertyChanged(object sender, ItemPropertyChangedEventArgs<HeadingParameter, UserDefinedParameterDefinition> e)
        {
            InitialParametersChanged(e.Item);
        }

        private void InitialParametersOnListChanged(object sender, ListChangedEventArgs e)
        {
            var userParameters = sender as BindingList<HeadingParameter>;
            if (userParameters != null)
            {
                if (e.ListChangedType == ListChangedType.ItemChanged)
                {
                    // NewIndex gives the position of the changed item in the sender's list.
                    InitialParametersChanged(userParameters[e.NewIndex]);
                }
                else if (e.ListChangedType == ListChangedType.Reset)
                {
                    // On Reset, every parameter in AllElements is passed through. Change types
                    // other than ItemChanged and Reset are ignored.
                    InitialParametersChanged(AllElements.ToArray());
                }
            }
        }

        private void InitialParametersChanged(params HeadingParameter[] headingParameters)
        {
            // Parameters without a heading are dropped.
            var headings = headingParameters.Select(p => p.Heading).Where(h => h != null).ToArray();
            InvalidateDependentItems(headings);
        }

        private void RemoveChangingParameter(HeadingParameter item)
        {
            List<HeadingParameter> existingList;
            // Nothing happens unless the item's heading is in the map. After the removal, the
            // heading's remaining parameters are redrawn.
            if (item != null && item.Heading != null && headingToChangedParametersMap.TryGetValue(item.Heading, out existingList))
            {
                existingList.Remove(item);

                InvalidateDependentItems(item);
            }
        }

        private void InvalidateDependentItems(params Heading[] headings)
        {
            foreach (var heading in headings)
            {
                List<HeadingParameter> changingParameters;
                if (headingToChangedParametersMap.TryGetValue(heading, out changingParameters) && changingParameters.Count > 0)
                {
                    // Headings that are missing from the map or have empty lists mark nothing.
                    changingParameters.ForEach(SetNeedsRedrawing);
                }
            }
            // The broadcast is sent even when nothing was marked or the array is empty.
            Canvas.DevelopmentSetup.Design.BroadcastHeadingsChanged(this, headings);
        }

        private void InvalidateDependentItems(HeadingParameter parameter)
        {
            if (parameter != null && parameter.Heading != null)
            {
                InvalidateDependentItems(parameter.Heading);
            }
        }

        private ParametersSnapshot GetSnapshot(HeadingParameter updateWithParameter = null)
        {
            if (currentSnapshot == null)
            {
                // The snapshot is created lazily from the current heading's initial parameters.
                currentSnapshot = new ParametersSnapshot(currentHeading.InitialParameters);
            }

            if (updateWithParameter != null)
            {
                // CombineWith returns a snapshot that is stored back, so every later call on this
                // heading sees the combined values.
                currentSnapshot = currentSnapshot.CombineWith(updateWithParameter);
            }
            return currentSnapshot;
        }
    }
}
