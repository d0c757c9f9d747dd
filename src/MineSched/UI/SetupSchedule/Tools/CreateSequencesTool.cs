/*
 * Drives an interactive 3D tool that lets the user create a sequence joining a point on one
 * sequence node (a heading or a location) to a point on another, or drag an end of an existing
 * sequence. The abstract tool owns two state machines, a create context and an edit context, and
 * each has its own painter. Mouse events go to whichever context has left its Start state, and the
 * overall state is worked out from both. In the create flow a click picks one node, an optional
 * drag slides its point, and mouse-up moves on to the other end; once both nodes and both points
 * are set, the subclass's AddNewSequence runs and the context resets. Initialise attaches the
 * picker and view handlers and resets both contexts, and Cleanup detaches them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MineSched.Graphics3D;
using MineSched.Logic;
using MineSched.Logic.ScheduleSetup;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.Core;
using MineSched.UI.Development;
using MineSched.UI.Development.Tools;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Logic.Development;
using MineSched.Graphics;

namespace MineSched.UI.SetupSchedule.Tools
{
    /// <summary>
    /// A tool that can create new sequences between two head ends (by default) between two sequence nodes
    /// </summary>
    public abstract class CreateSequencesTool : DevelopmentTool3D, IHasFocusedObject
    {
        /// <summary>
        /// Flags that steer the create flow. The two Define… values choose which end is picked
        /// first; the constructor adds DefinePrimarySequenceNodeFirst when neither is given, and
        /// Start and Preview test the primary flag first. The Allow… values let a drag after
        /// picking a node slide its point along the node instead of taking the subclass default.
        /// </summary>
        [Flags]
        [NonLocalised]
        public enum ToolCreateOptions
        {
            AllowPrimaryPointAdjustment = 0x1,
            AllowSecondaryPointAdjustment = 0x2,
            AllowPrimaryAndSecondaryPointAdjustment = AllowPrimaryPointAdjustment | AllowSecondaryPointAdjustment,
            DefinePrimarySequenceNodeFirst = 0x4,
            DefineSecondarySequenceNodeFirst = 0x8
        };

        /// <summary>
        /// Overall tool state; it is not stored but derived on demand by CurrentState from the two
        /// contexts' own states.
        /// </summary>
        [NonLocalised]
        public enum State
        {
            Start,
            CreatingSequence,
            EditingSequence
        };

        /// <summary>
        /// Which ends of an existing sequence may be dragged; when both are allowed, the edit
        /// context picks the end nearer the click.
        /// </summary>
        [Flags]
        [NonLocalised]
        public enum ToolEditOptions
        {
            AllowPrimaryPointEditing = 0x1,
            AllowSecondaryPointEditing = 0x2,
            AllowPrimaryAndSecondaryPointEditing = AllowPrimaryPointEditing | AllowSecondaryPointEditing,
        };

        /// <summary>
        /// State machine for building a new sequence. It records the chosen node and point for each
        /// end and moves through CreateState as the tool forwards mouse events. It repaints its own
        /// painter after each change, so the highlighted nodes, points and preview line match the
        /// recorded fields.
        /// </summary>
        public class CreateSequenceContext
        {
            /// <summary>
            /// Start means nothing has been picked; each Selecting… state names what the next click
            /// or drag sets. Which node state follows Start depends on the Define… flag.
            /// </summary>
            [NonLocalised]
            public enum CreateState
            {
                Start,
                SelectingPrimarySequenceNode,
                SelectingPrimaryPoint,
                SelectingSecondarySequenceNode,
                SelectingSecondaryPoint
            }

            public CreateState State { get; set; }

            public ISequenceNode PrimarySequenceNode { get; set; }

            public IPointOnSequenceNode PrimaryPoint { get; set; }

            public ISequenceNode SecondarySequenceNode { get; set; }

            public IPointOnSequenceNode SecondaryPoint { get; set; }

            public CreateSequencesTool Tool { get; set; }

            /// <summary>
            /// Already adjusted by the tool constructor, so at least one Define… flag is set.
            /// </summary>
            private ToolCreateOptions Options { get; set; }

            private SequencePainter Painter { get; set; }

            public CreateSequenceContext(CreateSequencesTool tool, ToolCreateOptions options, SequencePainter painter)
            {
                Tool = tool;
                Options = options;
                Painter = painter;
            }

            /// <summary>
            /// Collects the entities the viewport reports near the cursor with tolerance 4, then
            /// sorts them with TypePriorityComparer using the type list ISequence then
            /// ISequenceNode, keyed on each entity's Data type. Entities with null Data give the
            /// comparer a null key. Returns the Data of the first entity after sorting, or null
            /// when the list is empty.
            /// </summary>
            public object GetPrioritisedObjectUnderMouse(Mouse3DArgs args)
            {
                List<IGraphicsEntity> enititiesUnderMouse = args.Viewport.GetEntitiesUnderMouseFast(args.CurrentPos, 4).ToList();

                Type[] typePriority = new Type[] { typeof(ISequence), typeof(ISequenceNode) };
                TypePriorityComparer<IGraphicsEntity> sorter = new TypePriorityComparer<IGraphicsEntity>(
                    typePriority,
                    delegate(IGraphicsEntity e)
                    {
                        if (e == null || e.Data == null)
                        {
                            return null;
                        }
                        return e.Data.GetType();
                    });

                enititiesUnderMouse.Sort(sorter);

                if (!enititiesUnderMouse.Any())
                {
                    return null;
                }

                return enititiesUnderMouse.First().Data;
            }

            /// <summary>
            /// Hover preview used before creation starts. It highlights the node under the cursor
            /// and returns it; the tool falls back to the edit preview when the result is null.
            /// </summary>
            public object Preview(Mouse3DArgs args)
            {
                ISequenceNode sequenceNodeUnderMouse = Tool.GetSequenceNodeUnderMouse(args);
                Preview(sequenceNodeUnderMouse);
                args.DisplayChanged = true;
                return sequenceNodeUnderMouse;
            }

            /// <summary>
            /// Clears the painter, then redraws hover feedback for one node, including where the
            /// default point would land for the end that is picked first. A null node leaves the
            /// painter cleared. The picker focus handler calls this overload directly with a node
            /// or with null.
            /// </summary>
            public void Preview(ISequenceNode sequenceNode)
            {
                Painter.Reset();

                if (sequenceNode != null)
                {
                    Painter.HighlightSequenceNode(sequenceNode);

                    if ((Options & ToolCreateOptions.DefinePrimarySequenceNodeFirst) !=
                        0)
                    {
                        // Passing null as the other node asks the subclass for a default before
                        // the opposite end is known.
                        IPointOnSequenceNode primaryPoint = Tool.GetDefaultPrimaryPoint(sequenceNode, null);
                        Painter.HighlightPoint(primaryPoint.Point);
                    }
                    else if ((Options & ToolCreateOptions.DefineSecondarySequenceNodeFirst) !=
                             0)
                    {
                        IPointOnSequenceNode secondaryPoint = Tool.GetDefaultSecondaryPoint(null, sequenceNode);
                        if (secondaryPoint != null)
                        {
                            Painter.HighlightPoint(secondaryPoint.Point);
                        }

                    }
                }
            }

            /// <summary>
            /// Creation can only begin on a sequence node. The tool checks this before the edit
            /// context, so a node under the cursor takes precedence over a sequence.
            /// </summary>
            public bool CanStart(Mouse3DArgs args)
            {
                ISequenceNode underMouse = Tool.GetSequenceNodeUnderMouse(args);
                return underMouse != null;
            }

            /// <summary>
            /// Looks up the node at the cursor and, if there is one, starts the create flow on it;
            /// returns null when there is none.
            /// </summary>
            public object Start(Mouse3DArgs args)
            {
                ISequenceNode underMouse = Tool.GetSequenceNodeUnderMouse(args);
                if (underMouse != null)
                {
                    Start(underMouse, args);
                    return PrimarySequenceNode;
                }
                return null;
            }

            /// <summary>
            /// Assigns the node to the end named by the Define… flag, with the subclass default
            /// point for that end. It then moves to adjusting that point if the matching Allow…
            /// flag is set, or straight on to picking the other node. Example:
            /// DefinePrimarySequenceNodeFirst | AllowPrimaryPointAdjustment leads to
            /// SelectingPrimaryPoint, while DefinePrimarySequenceNodeFirst alone leads to
            /// SelectingSecondarySequenceNode.
            /// </summary>
            public void Start(ISequenceNode sequenceNode, Mouse3DArgs args)
            {
                if ((Options & ToolCreateOptions.DefinePrimarySequenceNodeFirst) != 0)
                {
                    PrimarySequenceNode = sequenceNode;
                    // SecondarySequenceNode is normally null here, because only Reset returns the
                    // context to Start and Reset clears both ends.
                    PrimaryPoint = Tool.GetDefaultPrimaryPoint(PrimarySequenceNode, SecondarySequenceNode);
                }
                else if ((Options & ToolCreateOptions.DefineSecondarySequenceNodeFirst) != 0)
                {
                    SecondarySequenceNode = sequenceNode;
                    SecondaryPoint = Tool.GetDefaultSecondaryPoint(PrimarySequenceNode, SecondarySequenceNode);
                }

                if ((Options & ToolCreateOptions.DefinePrimarySequenceNodeFirst) != 0)
                {
                    if ((Options & ToolCreateOptions.AllowPrimaryPointAdjustment) != 0)
                    {
                        State = CreateState.SelectingPrimaryPoint;
                    }
                    else
                    {
                        State = CreateState.SelectingSecondarySequenceNode;
                    }
                }
                else if ((Options & ToolCreateOptions.DefineSecondarySequenceNodeFirst) != 0)
                {
                    if ((Options & ToolCreateOptions.AllowSecondaryPointAdjustment) != 0)
                    {
                        State = CreateState.SelectingSecondaryPoint;
                    }
                    else
                    {
                        State = CreateState.SelectingPrimarySequenceNode;
                    }
                }

                // Selects the picked node in the shared selection, then refreshes both the painter
                // and the subclass's feedback.
                Tool.Selection.SetSelectionSingle(sequenceNode, SelectionAction.Set);
                UpdateGraphicalFeedback();
                Tool.UpdateToolFeedback();
            }

            /// <summary>
            /// Hands the pick to the canvas picker. The callback runs only if the user ends with an
            /// entity whose Data is a sequence node, so other picks start nothing.
            /// </summary>
            public void StartInteractive(Mouse3DArgs args, Action<object> callback)
            {
                Tool.GetSequenceNodeUnderMouseInteractive(args, delegate(ISequenceNode sequenceNode)
                    {
                        Start(sequenceNode, args);
                        callback(sequenceNode);
                    }
                );
            }

            /// <summary>
            /// Picker-driven counterpart of ButtonDownOrMove: the chosen node is applied as if the
            /// cursor were over it, and the focused-object result goes to the callback.
            /// </summary>
            public void MouseButtonDownInteractive(Mouse3DArgs args, Action<object> callback)
            {
                Tool.GetSequenceNodeUnderMouseInteractive(args, delegate(ISequenceNode sequenceNode)
                         {
                             object result = ButtonDownOrMove(sequenceNode, args);
                             callback(result);
                         }
                        );
            }

            /// <summary>
            /// Called on both mouse down and mouse move while creating. It hit-tests the node under
            /// the cursor, which may be null, and delegates.
            /// </summary>
            public object ButtonDownOrMove(Mouse3DArgs args)
            {
                ISequenceNode sequenceNodeUnderMouse = Tool.GetSequenceNodeUnderMouse(args);

                return ButtonDownOrMove(sequenceNodeUnderMouse, args);
            }

            /// <summary>
            /// Applies the cursor to the end being chosen and returns the object to focus. In a
            /// node-selecting state, a new node replaces the current one unless it is already used
            /// for the other end. If adjustment is allowed and the left button has been dragged
            /// past the threshold, the point snaps to the cursor and the state moves to point
            /// selection; otherwise the subclass default point is used. In a point state only a
            /// drag moves the point, so a plain click or hover leaves it in place.
            /// </summary>
            private object ButtonDownOrMove(ISequenceNode sequenceNode, Mouse3DArgs args)
            {
                object focusedObject = null;

                if (State == CreateState.SelectingPrimarySequenceNode)
                {
                    // Rejecting the other end's node stops both ends from landing on one node. A
                    // null node keeps the previous choice, but it still becomes the focused
                    // object.
                    if (sequenceNode != null && SecondarySequenceNode != sequenceNode)
                    {
                        PrimarySequenceNode = sequenceNode;
                        if ((Options & ToolCreateOptions.AllowPrimaryPointAdjustment) != 0 && IsMouseMovingMuch(args))
                        {
                            PrimaryPoint = CreateSequencesTool.GetClosestPointOnSequenceNode(PrimarySequenceNode, args);
                            State = CreateState.SelectingPrimaryPoint;
                            Tool.UpdateToolFeedback();
                        }
                        else
                        {
                            PrimaryPoint = Tool.GetDefaultPrimaryPoint(PrimarySequenceNode, SecondarySequenceNode);
                        }
                    }
                    focusedObject = sequenceNode;
                }
                else if (State == CreateState.SelectingPrimaryPoint)
                {
                    if (IsMouseMovingMuch(args))
                    {
                        // The node is fixed in this state, so a drag only slides the point along
                        // it, projected from args.CurrentWorld.
                        PrimaryPoint = CreateSequencesTool.GetClosestPointOnSequenceNode(PrimarySequenceNode, args);
                    }
                    focusedObject = PrimarySequenceNode;
                }

                else if (State == CreateState.SelectingSecondarySequenceNode)
                {
                    if (sequenceNode != null && PrimarySequenceNode != sequenceNode)
                    {
                        SecondarySequenceNode = sequenceNode;
                        if ((Options & ToolCreateOptions.AllowSecondaryPointAdjustment) != 0 && IsMouseMovingMuch(args))
                        {
                            SecondaryPoint = CreateSequencesTool.GetClosestPointOnSequenceNode(
                                SecondarySequenceNode, args);
                            State = CreateState.SelectingSecondaryPoint;
                            Tool.UpdateToolFeedback();
                        }
                        else
                        {
                            SecondaryPoint = Tool.GetDefaultSecondaryPoint(PrimarySequenceNode, SecondarySequenceNode);
                        }
                    }

                    focusedObject = sequenceNode;
                }
                else if (State == CreateState.SelectingSecondaryPoint)
                {
                    if (IsMouseMovingMuch(args))
                    {
                        SecondaryPoint = CreateSequencesTool.GetClosestPointOnSequenceNode(SecondarySequenceNode, args);
                    }

                    focusedObject = SecondarySequenceNode;
                }

                // Feedback is redrawn on every call, including hovers that changed nothing.
                UpdateGraphicalFeedback();

                args.DisplayChanged = true;

                return focusedObject;
            }

            /// <summary>
            /// Called on mouse-up, or right after an interactive pick. Once the first-picked end
            /// has both a node and a point, control passes to picking the other end. Once all four
            /// values are set, the subclass adds the sequence, the context resets, and the new
            /// sequence is selected. Otherwise the state stays as it is, so a mouse-up over empty
            /// space while choosing the second node leaves the flow waiting.
            /// </summary>
            public void NextState(Mouse3DArgs args)
            {
                if (State == CreateState.SelectingPrimarySequenceNode || State == CreateState.SelectingPrimaryPoint)
                {
                    // Example, primary-first with adjustment: a mouse-up in SelectingPrimaryPoint
                    // moves to SelectingSecondarySequenceNode. Hovering or clicking another node
                    // then fills the secondary end, and the next mouse-up finds all four values
                    // set and creates the sequence.
                    if ((Options & ToolCreateOptions.DefinePrimarySequenceNodeFirst) != 0 && PrimarySequenceNode != null && PrimaryPoint != null)
                    {
                        State = CreateState.SelectingSecondarySequenceNode;
                        Tool.UpdateToolFeedback();
                        return;
                    }
                }

                if (State == CreateState.SelectingSecondarySequenceNode || State == CreateState.SelectingSecondaryPoint)
                {
                    if ((Options & ToolCreateOptions.DefineSecondarySequenceNodeFirst) != 0 && SecondarySequenceNode != null && SecondaryPoint != null)
                    {
                        State = CreateState.SelectingPrimarySequenceNode;
                        Tool.UpdateToolFeedback();
                        return;
                    }
                }

                if (PrimarySequenceNode != null && PrimaryPoint != null && SecondarySequenceNode != null && SecondaryPoint != null)
                {
                    ISequence newSequence = Tool.AddNewSequence(PrimaryPoint, SecondaryPoint);
                    // Reset clears the selection, so the new sequence has to be selected after it.
                    Reset();
                    Tool.Selection.SetSelectionSingle(newSequence, SelectionAction.Set);
                }

                Tool.UpdateToolFeedback();
            }

            /// <summary>
            /// Overlay drawn only while a point is being adjusted: a green leader running 20 screen
            /// units up from the point, its distance along the node to three decimals, and a screen
            /// circle of size 8 at the point. Example: a DistanceAlong of 12.5 is shown as 12.500.
            /// </summary>
            public void DrawElastic(IGraphics3DOverlay g)
            {
                IPointOnSequenceNode pointOnSequenceNode = null;
                if (State == CreateState.SelectingPrimaryPoint && PrimaryPoint != null)
                {
                    pointOnSequenceNode = PrimaryPoint;
                }
                else if (State == CreateState.SelectingSecondaryPoint && SecondaryPoint != null)
                {
                    pointOnSequenceNode = SecondaryPoint;
                }

                if (pointOnSequenceNode != null)
                {
                    //Draw the position label
                    PointF pointInFixedSpace = Tool.Canvas.View.WorldToScreen(pointOnSequenceNode.Point);
                    PointF pointInFixedSpacePlusOffset = pointInFixedSpace - new SizeF(0, 20);

                    g.DrawLine(pointInFixedSpace, pointInFixedSpacePlusOffset, Color.Green);
                    string text = pointOnSequenceNode.DistanceAlong.ToString("f3");
                    g.DrawText(pointInFixedSpacePlusOffset, text, Color.Green);
                    g.DrawScreenCircle(pointInFixedSpace.X, pointInFixedSpace.Y, 8);

                }
            }

            /// <summary>
            /// Returns to Start with both ends cleared, and also clears the shared selection and
            /// this painter. The tool calls it on initialise, on cleanup, when the view loses focus
            /// and, through NextState, after a sequence is created.
            /// </summary>
            public void Reset()
            {
                State = CreateState.Start;
                PrimarySequenceNode = null;
                PrimaryPoint = null;
                SecondarySequenceNode = null;
                SecondaryPoint = null;
                Tool.Selection.SetSelection(null, SelectionAction.Set);
                Painter.Reset();
            }

            /// <summary>
            /// Steps back one stage where it can. In secondary-first mode, cancelling while
            /// adjusting the primary point drops the primary end and returns to picking it, keeping
            /// the secondary end; primary-first mode mirrors this for the secondary point. Any
            /// other state abandons the whole creation through Reset.
            /// </summary>
            public void Cancel()
            {
                if (State == CreateState.SelectingPrimaryPoint && (Options & ToolCreateOptions.DefineSecondarySequenceNodeFirst) !=
                                  0)
                {
                    State = CreateState.SelectingPrimarySequenceNode;
                    PrimarySequenceNode = null;
                    PrimaryPoint = null;
                }
                else if (State == CreateState.SelectingSecondaryPoint && (Options & ToolCreateOptions.DefinePrimarySequenceNodeFirst) !=
                        0)
                {
                    State = CreateState.SelectingSecondarySequenceNode;
                    SecondarySequenceNode = null;
                    SecondaryPoint = null;
                }
                else
                {
                    Reset();
                }
                UpdateGraphicalFeedback();
                Tool.UpdateToolFeedback();
            }

            /// <summary>
            /// Rebuilds the painter from the four fields alone, so calling it after any change
            /// keeps the view consistent. The preview line appears only once both points exist.
            /// </summary>
            private void UpdateGraphicalFeedback()
            {
                Painter.Reset();

                if (PrimarySequenceNode != null)
                {
                    Painter.HighlightSequenceNode(PrimarySequenceNode);
                }
                if (PrimaryPoint != null)
                {
                    Painter.HighlightPoint(PrimaryPoint.Point);
                }

                if (SecondarySequenceNode != null)
                {
                    Painter.HighlightSequenceNode(SecondarySequenceNode);
                }
                if (SecondaryPoint != null)
                {
                    Painter.HighlightPoint(SecondaryPoint.Point);
                }

                if (PrimaryPoint != null && SecondaryPoint != null)
                {
                    Painter.PreviewSequence(PrimaryPoint.Point, SecondaryPoint.Point);
                }
            }

            /// <summary>
            /// Counts as a drag only while the left button alone is held and the cursor has moved
            /// more than 5 on either axis from where the button went down. Example: down at
            /// (100,100) and now at (104,106): Y differs by 6, so true. At (104,105) both
            /// differences are within 5, so false.
            /// </summary>
            private bool IsMouseMovingMuch(Mouse3DArgs args)
            {
                if (args.ButtonsDown == MouseButtons.Left)
                {
                    int threshold = 5;
                    return Math.Abs(args.LeftDownPos.X - args.CurrentPos.X) > threshold
                        || Math.Abs(args.LeftDownPos.Y - args.CurrentPos.Y) > threshold;
                }
                return false;
            }
        }

        /// <summary>
        /// State machine for dragging one end of an existing sequence. It stores only the sequence
        /// and which end is being edited. The node, distance and points are read from and written
        /// to the sequence through the private properties below, so a drag changes the model while
        /// the mouse moves.
        /// </summary>
        public class EditingSequenceContext
        {
            /// <summary>
            /// Start means no sequence is held; the other two values select which end the helper
            /// properties below read and write.
            /// </summary>
            [NonLocalised]
            public enum EditingState
            {
                Start,
                EditingPrimaryPoint,
                EditingSecondaryPoint
            }

            public EditingState State { get; set; }
            public CreateSequencesTool Tool { get; set; }
            public ISequence Sequence { get; set; }

            private ToolEditOptions Options { get; set; }
            private SequencePainter Painter { get; set; }

            /// <summary>
            /// Node of the end being edited; null in Start.
            /// </summary>
            private ISequenceNode EditingSequenceNode
            {
                get
                {
                    switch (State)
                    {
                        case EditingState.EditingPrimaryPoint:
                            return Sequence.Primary;
                        case EditingState.EditingSecondaryPoint:
                            return Sequence.Secondary;
                    }
                    return null;
                }
            }

            /// <summary>
            /// Reads 0 and ignores writes in Start, so only an active edit changes the sequence.
            /// </summary>
            private double DistanceAlong
            {
                get
                {
                    switch (State)
                    {
                        case EditingState.EditingPrimaryPoint:
                            return Sequence.PrimaryDistanceAlong;
                        case EditingState.EditingSecondaryPoint:
                            return Sequence.SecondaryDistanceAlong;
                    }
                    return 0;
                }
                set
                {
                    if (State == EditingState.EditingPrimaryPoint)
                    {
                        Sequence.PrimaryDistanceAlong = value;
                    }
                    else if (State == EditingState.EditingSecondaryPoint)
                    {
                        Sequence.SecondaryDistanceAlong = value;
                    }
                }
            }

            /// <summary>
            /// Recomputed from the sequence on every read, so it reflects the last distance
            /// written. For a location end the distance is not used, and the location's default
            /// point is returned.
            /// </summary>
            private IPointOnSequenceNode EditingPoint
            {
                get
                {
                    if (State == EditingState.EditingPrimaryPoint || State == EditingState.EditingSecondaryPoint)
                    {
                        return CreateSequencesTool.GetClosestPointOnSequenceNode(EditingSequenceNode, DistanceAlong);
                    }
                    return null;
                }
            }

            /// <summary>
            /// Rebuilt from the sequence on each read; used with SecondaryPoint for the
            /// whole-sequence preview line and for choosing the nearer end.
            /// </summary>
            private IPointOnSequenceNode PrimaryPoint
            {
                get
                {
                    return CreateSequencesTool.GetClosestPointOnSequenceNode(Sequence.Primary,
                                                                                Sequence.PrimaryDistanceAlong);

                }
            }

            private IPointOnSequenceNode SecondaryPoint
            {
                get
                {
                    return CreateSequencesTool.GetClosestPointOnSequenceNode(Sequence.Secondary,
                                                                                Sequence.SecondaryDistanceAlong);

                }
            }

            public EditingSequenceContext(CreateSequencesTool tool, ToolEditOptions options, SequencePainter painter)
            {
                Tool = tool;
                Options = options;
                Painter = painter;
            }

            /// <summary>
            /// Hover feedback, used when the create preview found no node. It highlights the
            /// sequence under the cursor and the end points the options allow to be dragged, and
            /// returns the sequence or null.
            /// </summary>
            public object Preview(Mouse3DArgs args)
            {
                Painter.Reset();

                ISequence underMouse = Tool.GetSequenceUnderMouseCursor(args);
                if (underMouse != null)
                {
                    Painter.HighlightSequence(underMouse);

                    if ((Options & ToolEditOptions.AllowPrimaryPointEditing) != 0)
                    {
                        IPointOnSequenceNode primaryPoint = CreateSequencesTool.GetClosestPointOnSequenceNode(
                            underMouse.Primary, underMouse.PrimaryDistanceAlong);
                        Painter.HighlightPoint(primaryPoint.Point);
                    }

                    if ((Options & ToolEditOptions.AllowSecondaryPointEditing) != 0)
                    {
                        IPointOnSequenceNode secondaryPoint = CreateSequencesTool.GetClosestPointOnSequenceNode(
                            underMouse.Secondary, underMouse.SecondaryDistanceAlong);
                        Painter.HighlightPoint(secondaryPoint.Point);
                    }
                }

                args.DisplayChanged = true;
                return underMouse;
            }

            public bool CanStart(Mouse3DArgs args)
            {
                ISequence underMouse = Tool.GetSequenceUnderMouseCursor(args);
                return underMouse != null;
            }

            /// <summary>
            /// Takes the sequence under the cursor and chooses the end to edit. When both ends are
            /// editable, it compares Segment.Distance from args.CurrentWorld to each end point and
            /// picks the nearer one; otherwise the single allowed end is used. With no edit flags
            /// the state stays Start.
            /// </summary>
            public object Start(Mouse3DArgs args)
            {
                Sequence = Tool.GetSequenceUnderMouseCursor(args);

                if ((Options & ToolEditOptions.AllowPrimaryAndSecondaryPointEditing) ==
                    ToolEditOptions.AllowPrimaryAndSecondaryPointEditing)
                {
                    IPointOnSequenceNode primaryPoint = PrimaryPoint;
                    IPointOnSequenceNode secondaryPoint = SecondaryPoint;

                    SegmentPointDistance primaryDistance = Segment.Distance(args.CurrentWorld, primaryPoint.Point);
                    SegmentPointDistance secondaryDistance = Segment.Distance(args.CurrentWorld, secondaryPoint.Point);

                    // Example: the primary end 3.2 away and the secondary 7.9 away gives
                    // EditingPrimaryPoint; equal distances give the secondary.
                    if (primaryDistance.Distance < secondaryDistance.Distance)
                    {
                        State = EditingState.EditingPrimaryPoint;
                    }
                    else
                    {
                        State = EditingState.EditingSecondaryPoint;
                    }
                }
                else if ((Options & ToolEditOptions.AllowPrimaryPointEditing) != 0)
                {
                    State = EditingState.EditingPrimaryPoint;
                }
                else if ((Options & ToolEditOptions.AllowSecondaryPointEditing) != 0)
                {
                    State = EditingState.EditingSecondaryPoint;
                }

                UpdateGraphicalFeedback();
                args.DisplayChanged = true;
                return Sequence;
            }

            /// <summary>
            /// Projects the cursor onto the edited end's node and writes the resulting distance
            /// straight into the sequence, so the model changes during the drag, not on release.
            /// The sequence is reselected each time. In Start this only repaints.
            /// </summary>
            public object ButtonDownOrMove(Mouse3DArgs args)
            {
                if (State != EditingState.Start)
                {
                    IPointOnSequenceNode closestPoint =
                        CreateSequencesTool.GetClosestPointOnSequenceNode(EditingSequenceNode, args);
                    DistanceAlong = closestPoint.DistanceAlong;
                    Tool.Selection.SetSelectionSingle(Sequence, SelectionAction.Set);
                }
                UpdateGraphicalFeedback();
                args.DisplayChanged = true;

                return Sequence;
            }

            /// <summary>
            /// Mouse-up ends the edit. The distance already written stays, the context resets, and
            /// the sequence is selected again because Reset clears the selection.
            /// </summary>
            public void NextState(Mouse3DArgs args)
            {
                ISequence undermouse = Sequence;
                Reset();
                Tool.Selection.SetSelectionSingle(undermouse, SelectionAction.Set);
            }

            /// <summary>
            /// Same label as the create overlay, drawn for the end being dragged; it shows the
            /// distance now stored on the sequence.
            /// </summary>
            public void DrawElastic(IGraphics3DOverlay g)
            {
                if (EditingPoint != null)
                {
                    //Draw the position label
                    PointF pointInFixedSpace = Tool.Canvas.View.WorldToScreen(EditingPoint.Point);
                    PointF pointInFixedSpacePlusOffset = pointInFixedSpace - new SizeF(0, 20);

                    g.DrawLine(pointInFixedSpace, pointInFixedSpacePlusOffset, Color.Green);
                    string text = EditingPoint.DistanceAlong.ToString("f3");
                    g.DrawText(pointInFixedSpacePlusOffset, text, Color.Green);
                    g.DrawScreenCircle(pointInFixedSpace.X, pointInFixedSpace.Y, 8);

                }
            }

            public void Reset()
            {
                State = EditingState.Start;
                Sequence = null;
                Tool.Selection.SetSelection(null, SelectionAction.Set);
                Painter.Reset();
            }

            /// <summary>
            /// Only resets; distances already written during the drag are not restored.
            /// </summary>
            public void Cancel()
            {
                Reset();
            }

            /// <summary>
            /// Highlights the point being edited and previews the full sequence between its current
            /// end points.
            /// </summary>
            private void UpdateGraphicalFeedback()
            {
                Painter.Reset();
                Painter.HighlightPoint(EditingPoint.Point);
                Painter.PreviewSequence(PrimaryPoint.Point, SecondaryPoint.Point);
            }
        }

        /// <summary>
        /// Raised by the FocusedObject setter when the stored reference changes.
        /// </summary>
        public event EventHandler FocusedObjectChanged;

        private object focusedObject;
        public object FocusedObject
        {
            get
            {
                return focusedObject;
            }
            set
            {
                // The comparison is by reference, so setting the same object again, or null over
                // null, raises no event.
                if (!ReferenceEquals(focusedObject, value))
                {
                    focusedObject = value;
                    OnFocusedObjectChanged();
                }
            }
        }

        private void OnFocusedObjectChanged()
        {
            if (FocusedObjectChanged != null)
            {
                FocusedObjectChanged(this, EventArgs.Empty);
            }
        }



        /// <summary>
        /// Both contexts are created in the constructor and kept for the tool's lifetime, each with
        /// its own painter.
        /// </summary>
        private CreateSequenceContext CreatingContext { get; set; }

        private EditingSequenceContext EditingContext { get; set; }

        public CreateSequenceContext.CreateState CurrentCreateState
        {
            get
            {
                return CreatingContext.State;
            }
        }

        public EditingSequenceContext.EditingState CurrentEditState
        {
            get
            {
                return EditingContext.State;
            }
        }

        /// <summary>
        /// Derived from both contexts. Start holds only when both are idle, and if both were
        /// active, creating would be reported.
        /// </summary>
        public State CurrentState
        {
            get
            {
                if (CurrentCreateState == CreateSequenceContext.CreateState.Start && CurrentEditState == EditingSequenceContext.EditingState.Start)
                {
                    return State.Start;
                }
                if (CurrentCreateState != CreateSequenceContext.CreateState.Start)
                {
                    return State.CreatingSequence;
                }
                if (CurrentEditState != EditingSequenceContext.EditingState.Start)
                {
                    return State.EditingSequence;
                }
                return State.Start;
            }
        }

        /// <summary>
        /// Given a point, attempt to get the closest point on the SequenceNode to that point
        /// Note that the point does not have to be on the curve, as it is projected Onto it first.
        /// </summary>
        public static IPointOnSequenceNode GetClosestPointOnSequenceNode(ISequenceNode sequenceNode, Mouse3DArgs args)
        {
            // A heading is projected against args.CurrentWorld, while a location uses only its
            // origin. Any other node type gives null.
            IPointOnSequenceNode result = null;
            if (sequenceNode is Heading)
            {
                result = (PointOnHeading)HeadingHelper.GetClosestPoint((Heading)sequenceNode, args.CurrentWorld);
            }
            else if (sequenceNode is LocationDefinition)
            {
                result = GetClosestPointOnLocation((LocationDefinition)sequenceNode, args.CurrentWorld.Origin);
            }
            return result;
        }

        /// <summary>
        /// Given a particular distance along a SequenceNode, return a IPointOnSequenceNode
        /// </summary>
        public static IPointOnSequenceNode GetClosestPointOnSequenceNode(ISequenceNode sequenceNode, double distanceAlong)
        {
            // For a location the distance is ignored and its default point is returned; other node
            // types give null.
            IPointOnSequenceNode result = null;
            if (sequenceNode is Heading)
            {
                result = HeadingHelper.GetClosestPoint((Heading)sequenceNode, distanceAlong);
            }
            else if (sequenceNode is LocationDefinition)
            {
                result = GetClosestPointOnLocation((LocationDefinition)sequenceNode);
            }
            return result;
        }

        /// <summary>
        /// Return a IPointOnSequenceNode for the location definition: the triangle midpoint nearest the centre,
        /// or the closest point on the location to otherPoint when one is given.
        /// </summary>
        public static PointOnLocation GetClosestPointOnLocation(LocationDefinition locationDefinition, Vector3? otherPoint = null)
        {
            // With no otherPoint the point comes from the location's cached triangle mesh;
            // otherwise otherPoint is projected onto the location.
            PointOnLocation result = new PointOnLocation(locationDefinition)
            {
                Point = otherPoint == null ? (CanvasGraphicsHelper.GetTriangleMidPointNearestToCentre(MineSched.Logic.ScheduleDefinitionHelpers.TriangleMeshCache.Get(locationDefinition))) : CanvasGraphicsHelper.GetClosestPointOnLocation(locationDefinition, otherPoint.Value)
            };

            return result;
        }

        /// <summary>
        /// Takes the single entity the viewport reports at the cursor and accepts it only if its
        /// Data is itself a sequence node. Unlike GetSequenceNode below, it does not map heading
        /// parameters or tracked actuals to their heading.
        /// </summary>
        public ISequenceNode GetSequenceNodeUnderMouse(Mouse3DArgs args)
        {
            ISequenceNode result = null;
            IGraphicsEntity underMouse = args.Viewport.GetEntityUnderMouse(args.CurrentPos);
            if (underMouse != null)
            {
                if (underMouse.Data is ISequenceNode)
                {
                    result = underMouse.Data as ISequenceNode;
                }
            }
            return result;
        }

        /// <summary>
        /// Asynchronous: the callback runs when the picker finishes, and only for an entity whose
        /// Data is a sequence node. Any other result leaves it uncalled.
        /// </summary>
        public void GetSequenceNodeUnderMouseInteractive(Mouse3DArgs args, Action<ISequenceNode> onSelectionComplete)
        {
            Canvas.EntityPicker.StartPicking(args.CurrentPos, delegate(IGraphicsEntity entity)
            {
                if (entity != null)
                {
                    if (entity.Data is ISequenceNode)
                    {
                        onSelectionComplete(entity.Data as ISequenceNode);
                    }
                }
            }
                , EntityPicker.PickMode.Interactive);
        }

        /// <summary>
        /// Maps a graphics entity to its node. Heading parameters and tracked actuals resolve to
        /// their heading, headings and location definitions are returned as they are, and anything
        /// else gives null through the as cast.
        /// </summary>
        protected static ISequenceNode GetSequenceNode(IGraphicsEntity entity)
        {
            ISequenceNode result = null;

            if (entity != null)
            {
                if (entity.Data is HeadingParameter)
                {
                    HeadingParameter headingParameter = entity.Data as HeadingParameter;
                    result = (headingParameter).Heading;
                }
                else if (entity.Data is TrackedActual)
                {
                    TrackedActual trackedActual = entity.Data as TrackedActual;
                    result = trackedActual.Heading;
                }
                else if (entity.Data is Heading)
                {
                    result = entity.Data as Heading;
                }
                else
                {
                    result = entity.Data as LocationDefinition;
                }
            }
            return result;
        }

        /// <summary>
        /// When true, clicks go through the canvas picker and OnMouseUp does nothing. When false,
        /// mouse down, move and up drive the contexts directly.
        /// </summary>
        protected abstract bool AllowInteractivePicking { get; }

        /// <summary>
        /// Default point for an end when no drag sets it. Either argument may be null when the
        /// other end has not been chosen yet.
        /// </summary>
        public abstract IPointOnSequenceNode GetDefaultPrimaryPoint(ISequenceNode primarySequenceNode,
                                                                               ISequenceNode secondarySequenceNode);

        /// <summary>
        /// Mirror of the primary default; CreateSequenceContext.Preview null-checks its result
        /// before highlighting.
        /// </summary>
        public abstract IPointOnSequenceNode GetDefaultSecondaryPoint(ISequenceNode primarySequenceNode,
                                                                                  ISequenceNode secondarySequenceNode);

        /// <summary>
        /// Called once both nodes and both points are set; the returned sequence is selected after
        /// the context resets.
        /// </summary>
        public abstract ISequence AddNewSequence(IPointOnSequenceNode primaryPoint, IPointOnSequenceNode secondaryPoint);

        /// <summary>
        /// Used for the edit preview, CanStart and Start; null means there is no sequence at the
        /// cursor.
        /// </summary>
        public abstract ISequence GetSequenceUnderMouseCursor(Mouse3DArgs args);

        public abstract IGraphicsLineEntity CreateSequenceEntity(Vector3 primaryPoint, Vector3 secondaryPoint);

        /// <summary>
        /// Called after nearly every state change, by both contexts and by the tool's handlers, so
        /// subclasses can refresh from CurrentState and the sub-states.
        /// </summary>
        public abstract void UpdateToolFeedback();

        /// <summary>
        /// If neither Define… flag is given, the primary end is picked first, so the create context
        /// always has an order to follow.
        /// </summary>
        public CreateSequencesTool(DevelopmentCanvas canvas, ToolCreateOptions createOptions,
            ToolEditOptions editOptions)
            : base(canvas)
        {
            if ((createOptions & ToolCreateOptions.DefinePrimarySequenceNodeFirst) == 0 &&
                (createOptions & ToolCreateOptions.DefineSecondarySequenceNodeFirst) == 0)
            {
                // Example: AllowPrimaryPointAdjustment alone becomes AllowPrimaryPointAdjustment |
                // DefinePrimarySequenceNodeFirst.
                createOptions |= ToolCreateOptions.DefinePrimarySequenceNodeFirst;
            }
            CreatingContext = new CreateSequenceContext(this, createOptions, new SequencePainter(this));
            EditingContext = new EditingSequenceContext(this, editOptions, new SequencePainter(this));
        }

        /// <summary>
        /// Resets both contexts and the selection, then subscribes to the picker focus, picker menu
        /// and view focus events; Cleanup removes the same three handlers.
        /// </summary>
        public override void Initialise(IGraphics3D view)
        {
            CreatingContext.Reset();
            EditingContext.Reset();
            Selection.SetSelection(null, SelectionAction.Set);
            UpdateToolFeedback();
            Canvas.EntityPicker.FocusedEntityChanged += new EventHandler(EntityPicker_FocusedEntityChanged);
            Canvas.EntityPicker.PopulatingMenuItems += new EventHandler<PopulatingNamedListArgs<IGraphicsEntity>>(EntityPicker_PopulatingMenuItems);
            Canvas.View.ViewLostFocus += new EventHandler(View_ViewLostFocus);
        }

        public override void Cleanup(IGraphics3D view)
        {
            // Unsubscribing with new delegate instances works because delegate equality compares
            // target and method.
            Canvas.EntityPicker.PopulatingMenuItems -= new EventHandler<PopulatingNamedListArgs<IGraphicsEntity>>(EntityPicker_PopulatingMenuItems);
            Canvas.EntityPicker.FocusedEntityChanged -= new EventHandler(EntityPicker_FocusedEntityChanged);
            CreatingContext.Reset();
            EditingContext.Reset();
            Canvas.View.ViewLostFocus -= new EventHandler(View_ViewLostFocus);
            base.Cleanup(view);
        }

        /// <summary>
        /// Routes the cancel to the active context; returns false in Start, when there was nothing
        /// to cancel.
        /// </summary>
        public override bool Cancel()
        {
            bool result = false;
            if (CurrentState == State.CreatingSequence)
            {
                CreatingContext.Cancel();
                result = true;
            }
            else if (CurrentState == State.EditingSequence)
            {
                EditingContext.Cancel();
                result = true;
            }
            UpdateToolFeedback();
            return result;
        }

        /// <summary>
        /// Only a left-button change does anything. Without interactive picking, a click in Start
        /// begins creating or editing, and in other states it updates the active context and the
        /// focused object. With interactive picking, a picker is started in Start and while
        /// creating; during an edit the click only marks the tool active.
        /// </summary>
        public override void OnMouseDown(Mouse3DArgs args)
        {
            if (args.ButtonChanged == MouseButtons.Left)
            {
                if (!AllowInteractivePicking)
                {
                    switch (CurrentState)
                    {
                        case State.Start:
                            Start(args);
                            args.ToolActivated = true;
                            break;
                        case State.CreatingSequence:
                            FocusedObject = CreatingContext.ButtonDownOrMove(args);
                            args.ToolActivated = true;
                            break;
                        case State.EditingSequence:
                            FocusedObject = EditingContext.ButtonDownOrMove(args);
                            args.ToolActivated = true;
                            break;
                    }
                }
                else
                {
                    switch (CurrentState)
                    {
                        case State.Start:
                            //We have to use the interactive picker for the first point
                            StartInteractive(args);
                            break;
                        case State.CreatingSequence:
                            MouseButtonDownInteractive(args);
                            break;
                        case State.EditingSequence:
                            args.ToolActivated = true;
                            break;
                    }
                }
            }

            UpdateToolFeedback();
        }

        /// <summary>
        /// Ignored while an interactive pick is running, so the picker has the mouse. Otherwise, in
        /// Start it previews hover targets, and an active context tracks the cursor.
        /// </summary>
        public override void OnMouseMove(Mouse3DArgs args)
        {
            if (!AllowInteractivePicking || !Canvas.EntityPicker.IsPicking)
            {
                switch (CurrentState)
                {
                    case State.Start:
                        Preview(args);
                        break;
                    case State.CreatingSequence:
                        FocusedObject = CreatingContext.ButtonDownOrMove(args);
                        break;
                    case State.EditingSequence:
                        FocusedObject = EditingContext.ButtonDownOrMove(args);
                        break;
                }
                UpdateToolFeedback();
            }
        }

        /// <summary>
        /// In interactive mode NextState is called from the picker callbacks instead, so mouse-up
        /// is ignored there.
        /// </summary>
        public override void OnMouseUp(Mouse3DArgs args)
        {
            if (!AllowInteractivePicking)
            {
                switch (CurrentState)
                {
                    case State.CreatingSequence:
                        CreatingContext.NextState(args);
                        break;
                    case State.EditingSequence:
                        EditingContext.NextState(args);
                        break;
                }
                UpdateToolFeedback();
            }
        }

        /// <summary>
        /// Adds the active context's label overlay after the base drawing; nothing extra is drawn
        /// in Start.
        /// </summary>
        public override void DrawElastic(IGraphics3DOverlay g)
        {
            base.DrawElastic(g);

            switch (CurrentState)
            {
                case State.CreatingSequence:
                    CreatingContext.DrawElastic(g);
                    break;
                case State.EditingSequence:
                    EditingContext.DrawElastic(g);
                    break;
            }
        }

        /// <summary>
        /// The create preview runs first and takes priority. The edit preview runs only when no
        /// node is under the cursor.
        /// </summary>
        private void Preview(Mouse3DArgs args)
        {
            object focusedObject = CreatingContext.Preview(args);
            
            if (focusedObject == null)
            {
                focusedObject = EditingContext.Preview(args);
            }

            FocusedObject = focusedObject;
        }

        /// <summary>
        /// While the picker moves its focus, previews the focused entity's node, or clears the
        /// preview when its Data is not a node, and repaints at once.
        /// </summary>
        private void EntityPicker_FocusedEntityChanged(object sender, EventArgs e)
        {
            IGraphicsEntity focusedEntity = Canvas.EntityPicker.FocusedEntity;

            CreatingContext.Preview(focusedEntity != null? focusedEntity.Data as ISequenceNode : null);

            Canvas.View.RepaintViewNow();
        }

        /// <summary>
        /// Losing view focus abandons any creation or edit in progress; distances already written
        /// to a sequence during a drag stay.
        /// </summary>
        private void View_ViewLostFocus(object sender, EventArgs e)
        {
            CreatingContext.Reset();
            EditingContext.Reset();
        }

        /// <summary>
        /// While the second node is being chosen, disables the menu entry named like the primary
        /// node, so that node is not offered for both ends.
        /// </summary>
        private void EntityPicker_PopulatingMenuItems(object sender, PopulatingNamedListArgs<IGraphicsEntity> e)
        {
            if (this.CurrentState == State.CreatingSequence
                && this.CurrentCreateState == CreateSequenceContext.CreateState.SelectingSecondarySequenceNode)
            {
                if (CreatingContext.PrimarySequenceNode != null)
                {
                    e.SetEnabled(CreatingContext.PrimarySequenceNode.Name, false);
                }
            }
        }

        /// <summary>
        /// Tries creation first, so a node under the cursor wins over a sequence there. If neither
        /// is found nothing starts, though OnMouseDown still marks the tool activated.
        /// </summary>
        private void Start(Mouse3DArgs args)
        {
            if (CreatingContext.CanStart(args))
            {
                FocusedObject = CreatingContext.Start(args);
            }
            else if (EditingContext.CanStart(args))
            {
                FocusedObject = EditingContext.Start(args);
            }
        }

        /// <summary>
        /// The callback runs after the create context has started on the picked node.
        /// EditingContext.Start is used only when the create context passes null. NextState is then
        /// called at once, because no mouse-up reaches the contexts in interactive mode; without
        /// adjustment, the first end is complete and the flow moves on to the other end.
        /// </summary>
        private void StartInteractive(Mouse3DArgs args)
        {
            CreatingContext.StartInteractive(args, delegate(object underMouse)
                                                   {
                                                       underMouse = (underMouse ?? EditingContext.Start(args));
                                                       if (underMouse != null)
                                                       {
                                                           FocusedObject = underMouse;
                                                           args.ToolActivated = true;
                                                           CreatingContext.NextState(args);
                                                       }
                                                   }
                                                    );
        }

        /// <summary>
        /// Each interactive pick while creating is applied and then advanced at once with
        /// NextState, so picking the second node creates the sequence once both points are set.
        /// </summary>
        public void MouseButtonDownInteractive(Mouse3DArgs args)
        {
            CreatingContext.MouseButtonDownInteractive(args, delegate(object underMouse)
                                                             {
                                                                 FocusedObject = underMouse;
                                                                 args.ToolActivated = true;
                                                                 CreatingContext.NextState(args);
                                                             }
                                                            );
        }
    }
}
