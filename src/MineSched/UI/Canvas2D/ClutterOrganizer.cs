using System;
using System.Collections.Generic;
using System.Linq;
using Diagram;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;

namespace MineSched.UI.Canvas2D
{
    internal class ClutterOrganizer
    {
        private readonly ScheduleDefinition CurrentSchedule;
        private IDiagram Diagram;
        private IDiagramView DiagramView;

        public ClutterOrganizer(ScheduleDefinition currentSchedule, IDiagram diagram, IDiagramView diagramView)
        {
            CurrentSchedule = currentSchedule;
            Diagram = diagram;
            DiagramView = diagramView;
        }

        public void OrganizeClutteredElements()
        {
            // Holders that share a canvas location with at least one other holder; holders alone
            // at their location are never moved.
            var cluttered = new List<IMaterialHolder>();
            var materialHoldersDiagrammedOutUnderground = CurrentSchedule.MaterialHolders
                .Where(holder => !MaterialMovementHelper.IsUndergroundMiningLocation(holder));
            // Grouping is by exact location equality, so holders only nearly on top of each other
            // are not treated as cluttered.
            var materialHoldersGroupedByLocation = materialHoldersDiagrammedOutUnderground.GroupBy(h => h.CanvasLocation);

            foreach (var locationHolder in materialHoldersGroupedByLocation)
            {
                if (locationHolder.Count() > 1)
                {
                    cluttered.AddRange(locationHolder.ToList());
                }
            }
            // When nothing overlaps, positions and zoom are left untouched.
            if (cluttered.Count > 0)
            {
                OrganizeMaterialHolders(cluttered);
                DiagramView.ZoomToFitAll();
            }
        }

        /// <summary>
        /// Holders linked by a movement rule are moved near their partners; the rest fill free
        /// slots row by row inside the diagram bounds. If every holder is cluttered or there are no
        /// rules, the whole diagram is laid out around the visible centre instead.
        /// </summary>
        private void OrganizeMaterialHolders(List<IMaterialHolder> materialHolders)
        {
            //auto layout source and destionation locations that are clustered
            if (CurrentSchedule.MaterialHolders.Count != materialHolders.Count &&
                CurrentSchedule.MaterialMovementRules.Count > 0)
            {
                // A holder matched by several rules would be added several times, hence the
                // Distinct below.
                var sourceAndDestinationHolders = new List<IMaterialHolder>();
                foreach (var rule in CurrentSchedule.MaterialMovementRules)
                {
                    sourceAndDestinationHolders.AddRange(materialHolders.Filter(rule.SourceLocationWildcard));
                    if (rule.DestinationLocation != null)
                    {
                        sourceAndDestinationHolders.AddRange(materialHolders.Where(h => h.Name.Equals(rule.DestinationLocation.Name)));
                    }
                }
                sourceAndDestinationHolders = sourceAndDestinationHolders.Distinct().ToList();
                // An empty diagram gives a default rectangle, which the widening below turns into
                // a 2000 wide strip.
                var diagramBounds = this.Diagram.Nodes.Any() ? this.Diagram.Nodes.Bounds() : new RectD();
                var deltaX = diagramBounds.BottomRight.X - diagramBounds.TopLeft.X;
                //the next lines need to ensure that even if only 1 node is present there is a certain space around it
                //to place other nodes enough space is needed. Especially the are is way wider than heigher to prevent
                //that strange placements around single nodes occur
                if (deltaX < 2000)
                {
                    // Example: a 600 wide diagram gets 700 added on each side, so the strip
                    // becomes 2000 wide; the height is unchanged.
                    var offset = new PointD((2000 - deltaX) / 2, 0);
                    var topLeft = diagramBounds.TopLeft - offset;
                    var bottomRight = diagramBounds.BottomRight + offset;
                    diagramBounds = new RectD(topLeft, bottomRight);
                }
                // Spacing is twice the largest node size, e.g. 50 gives a distance of 100; 50 is
                // used only when the diagram has no nodes.
                double maxSize = this.Diagram.Nodes.Any() ? this.Diagram.Nodes.Max(n => n.Size) : 50;
                double distance = maxSize * 2;
                // Starts one node size above the top left, so the first step moves right along
                // that row.
                var currentCandidatePlace = diagramBounds.TopLeft - new PointD(0, maxSize);
                foreach (var materialHolder in materialHolders)
                {
                    if (!sourceAndDestinationHolders.Contains(materialHolder))
                    {
                        // Advances at least once, so consecutive unlinked holders never reuse the
                        // same slot.
                        currentCandidatePlace = GetNextCandidatePlace(diagramBounds, maxSize, currentCandidatePlace, distance,
                                                                      mayCrossBounds: false);
                        //cancels automatically, uf it were not possible to find a free place
                        for (int i = 0; HaveElementsAroundPoint(currentCandidatePlace, distance) && i < 50; i++)
                        {
                            // At most 50 extra steps; if all of them are occupied, the holder is
                            // placed at the last candidate anyway.
                            currentCandidatePlace = GetNextCandidatePlace(diagramBounds, maxSize, currentCandidatePlace, distance,
                                                                          mayCrossBounds: false);
                        }
                        materialHolder.CanvasLocation = currentCandidatePlace;
                    }
                    else
                    {
                        //calculate the average position of the rule it is part of
                        double averageX = 0;
                        // Adds one position per rule the holder belongs to; the average is taken
                        // over those rules.
                        double averageY = 0;
                        int numberOfRules = 0;
                        foreach (var rule in CurrentSchedule.MaterialMovementRules.Where(r => r.DestinationLocation != null))
                        {
                            // A source is drawn towards its destination's position; a destination
                            // is drawn towards the mean position of all its sources.
                            if (rule.SourceLocationWildcard.AcceptItem(materialHolder))
                            {
                                //materialHolder is a source in a material movement rule
                                averageX += rule.DestinationLocation.CanvasLocation.X;
                                averageY += rule.DestinationLocation.CanvasLocation.Y;
                                numberOfRules++;
                            }
                            else if (rule.DestinationLocation.Name.Equals(materialHolder.Name))
                            {
                                //materialHolder is a destination in a material movement rule
                                //calculate the average position of all the sources
                                var mhs = CurrentSchedule.MaterialHolders.Filter(rule.SourceLocationWildcard).ToList();
                                // A wildcard that matches no holder contributes nothing to the
                                // average.
                                if (mhs.Count > 0)
                                {
                                    averageX += mhs.Average(h=>h.CanvasLocation.X);
                                    averageY += mhs.Average(h=>h.CanvasLocation.Y);
                                    numberOfRules++;
                                }
                            }
                        }
                        double offset = distance;
                        // If no rule matched, the search starts from the holder's current
                        // location. The target is shifted up and left by one distance so the
                        // holder does not land on its partner.
                        double averageYOfRule = numberOfRules > 0 ? averageY / numberOfRules - offset : materialHolder.CanvasLocation.Y;
                        double averageXOfRule = numberOfRules > 0 ? averageX / numberOfRules - offset : materialHolder.CanvasLocation.X;
                        //the candidate place is placed at the average position of the rules it is part of
                        currentCandidatePlace = new PointD(averageXOfRule, averageYOfRule);
                        //cancels automatically, if it were not possible to find a free place
                        for (int i = 0; HaveElementsAroundPoint(currentCandidatePlace, offset, materialHolder) && i < 50; i++)
                        {
                            currentCandidatePlace = GetNextCandidatePlace(diagramBounds, maxSize, currentCandidatePlace, offset,
                                                                          mayCrossBounds: true);
                        }
                        materialHolder.CanvasLocation = currentCandidatePlace;
                    }
                }
            }
            else
            {
                MineSched.Logic.ScheduleDefinitionHelpers.LayoutHelper.LayoutDiagram(CurrentSchedule, CurrentSchedule.MaterialHolders,
                                                                    DiagramView.VisibleBounds.Centre);
            }
        }

        /// <summary>
        /// finds the place right or at the bottom. If the elements are spread usually they're a bit greater than the objects
        /// </summary>
        /// <param name="diagramBounds">bounds of the diagram. Used to prevent that nodes are placed oustide</param>
        /// <param name="maxElementSize">size of the biggest element. It is needed to prevent overlapping and placing outside the diagram bounds</param>
        /// <param name="currentCandidatePlace">It is the current candidate place inside the while loop to find a free place</param>
        /// <param name="requiredDistance">the required distance between elements that are auto placed. Used to find a free place around a point.</param>
        /// <param name="mayCrossBounds">If true, this function also looks outside the diagram bounds</param>
        private PointD GetNextCandidatePlace(RectD diagramBounds, double maxElementSize, PointD currentCandidatePlace, double requiredDistance, bool mayCrossBounds)
        {
            // Steps diagonally down and right by (d, d/2), e.g. (100, 50) for d = 100, with no
            // wrapping.
            if (mayCrossBounds)
            {
                //calculate next position at bottom right
                currentCandidatePlace += new PointD(requiredDistance, requiredDistance / 2);
            }
            else
            {
                //next candidate: right besides or below
                currentCandidatePlace.X += requiredDistance;
                // Wraps to a new row when the next slot would pass the right edge; rows are 1.3
                // distances apart so that labels have room.
                if ((currentCandidatePlace.X + requiredDistance) > diagramBounds.BottomRight.X)
                {
                    currentCandidatePlace.X = diagramBounds.TopLeft.X + maxElementSize;
                    currentCandidatePlace.Y += requiredDistance * 1.3;
                }
            }
            return currentCandidatePlace;
        }
        
        /// <summary>
        /// checks, whether at the given place are elements around
        /// </summary>
        /// <param name="centrePoint">the centre of the bounds</param>
        /// <param name="requiredDistance">the required distance between elements. The nearest one must at least have this distance to the centre</param>
        /// <param name="holder">if it is in the organisation process of a materialHolder, if not null: materialHolder will be treated as it's not there</param>
        /// <returns>true = there are elements around that point. false = there are no elements around that point</returns>
        private bool HaveElementsAroundPoint(PointD centrePoint, double requiredDistance, IMaterialHolder holder = null)
        {
            // LocationDefinition holders are never counted as blocking; only point distance is
            // checked here, and links are checked below.
            bool result = CurrentSchedule.MaterialHolders.Any(materialHolder => !(materialHolder is LocationDefinition) && materialHolder.CanvasLocation.DistanceTo(centrePoint) < requiredDistance);
            if (!result)
            {
                //check whether a link traverses the area
                var tolerance = requiredDistance / 2;
                var diff = new PointD(tolerance, tolerance);
                var topLeft = centrePoint - diff;
                var bottomRight = centrePoint + diff;
                var spaceAroundPoint = new RectD(topLeft, bottomRight);
                result = Diagram.Elements.Where(e => e is ILink)
                    .Any(link =>
                    {
                        // Identifies the holder's own links by matching end locations, so any link
                        // ending exactly at the holder's location is also ignored.
                        if (holder != null && (holder.CanvasLocation.Equals(((ILink)link).From.Location) || holder.CanvasLocation.Equals(((ILink)link).To.Location)))
                        {
                            //in this case the link is the one related to the given holder. so ignore it.
                            return false;
                        }
                        //tolerance should prevent, that links being parallel are beeing treated as bend over the area
                        return IsLinkCrossingRectangle((ILink)link, spaceAroundPoint, requiredDistance * 0.1);
                    });
                
            }
            return result;
        }
        
        /// <summary>
        /// calculates whether the line between the beginning and the end of the link crosses the rectangle
        /// </summary>
        /// <param name="link">the link/line that should be checked</param>
        /// <param name="origRect">the rectangle that defines the are is a stetch around elements</param>
        /// <param name="toleranceMargin">optimally the radius of the element if another size is used there will be no links in the area, be the rectangle is too small</param>
        /// <returns>true = line is crossing the rectangle. false = line is not crossing the rectangle.</returns>
        private bool IsLinkCrossingRectangle(ILink link, RectD origRect, double toleranceMargin)
        {
            // The link is sampled in steps of half the enlarged rectangle's width and each sample
            // is tested for being inside; this approximates the intersection test and may miss a
            // corner that is only clipped.
            var result = false;
            var tolerance = new PointD(toleranceMargin, toleranceMargin);
            var rect = new RectD(origRect.TopLeft - tolerance, origRect.BottomRight + tolerance);
            double deltaX = Math.Abs(link.From.Location.X - link.To.Location.X);
            double deltaY = Math.Abs(link.From.Location.Y - link.To.Location.Y);
            // Near-zero deltas are treated as axis-aligned so that the slope is never taken from a
            // tiny deltaX.
            bool verticalLine = Math.Abs(deltaX - 0) < 0.01;
            bool horizontalLine = Math.Abs(deltaY - 0) < 0.01;
            PointD origin;
            PointD ending;
            // Orients the segment so that the walk below always advances in increasing Y
            // (vertical) or increasing X (otherwise).
            if (verticalLine)
            {
                if (link.From.Location.Y < link.To.Location.Y)
                {
                    origin = link.From.Location;
                    ending = link.To.Location;
                }
                else
                {
                    origin = link.To.Location;
                    ending = link.From.Location;
                }
            }
            else
            {
                if (link.From.Location.X < link.To.Location.X)
                {
                    origin = link.From.Location;
                    ending = link.To.Location;
                }
                else
                {
                    origin = link.To.Location;
                    ending = link.From.Location;
                }
            }
            //calc k, the slope of the line
            double k = verticalLine ? double.PositiveInfinity : horizontalLine ? 0 : deltaY / deltaX;
            double size = rect.Size.X / 2;
            var currentElement = origin;
            if (verticalLine)
            {
                while (currentElement.Y <= ending.Y)
                {
                    if (rect.Inside(currentElement))
                    {
                        result = true;
                        break;
                    }
                    currentElement = new PointD(currentElement.X, currentElement.Y + size);
                }
            }
            else if (horizontalLine)
            {
                while (currentElement.X <= ending.X)
                {
                    if (rect.Inside(currentElement))
                    {
                        result = true;
                        break;
                    }
                    currentElement = new PointD(currentElement.X + size, currentElement.Y);
                }
            }
            else
            {
                while (currentElement.X <= ending.X)
                {
                    if (rect.Inside(currentElement))
                    {
                        result = true;
                        break;
                    }
                    double newX = currentElement.X + size;
                    // The slope is unsigned, so its sign is taken from the direction in which Y
                    // changes between origin and ending.
                    double newY = origin.Y + (newX - origin.X) * k * Math.Sign(ending.Y - origin.Y);
                    currentElement = new PointD(newX, newY);
                }
            }   
            return result;
        }
    }
}
