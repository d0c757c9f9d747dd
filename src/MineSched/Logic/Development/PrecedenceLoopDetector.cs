using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;

namespace MineSched.Logic.Development
{
    public class PrecedenceLoopDetector
    {
        #region Public Members

        /// <summary>
        /// Used as PrimaryDistanceAlong for every location precedence, while SecondaryDistanceAlong
        /// is 0. In GetPath, a closed path is dropped only when last.SecondaryDistanceAlong &gt;=
        /// first.PrimaryDistanceAlong. With 0 &gt;= 9.999999999E+9 false, loops made of location
        /// precedences are never filtered out.
        /// </summary>
        private const double DummyDistanceAlong = 9.999999999E+9; // For the same sequence node that is shared amongst different precedence definitions.

        public static List<LocationPrecedence> CheckForPrecedencesLoop(ScheduleDefinition currentSchedule)
        {
            // This method is only used in graphically editing mode, including interactive editing, copy/cut/paste, and drag and dropping sequence nodes in 
            // the Design Tab.

            var suspectedLoopyLocationPrecedences = new List<LocationPrecedence>();

            var allSequenceNodeNames = currentSchedule.SortedSurfaceLocations.Select(loc => loc.Name).ToArray();
            if (allSequenceNodeNames.Any())
            {
                // The walk starts from nodes with no predecessor. If every node has one, which
                // happens when all nodes lie on cycles, the first node name is used instead.
                var currentSelectedSequenceNodeNames = new HashSet<string>(DevelopmentHelper.GetSurfaceLocationDefinitionsWithoutPredecssors(currentSchedule, true).Select(loc => loc.Name));

                if (currentSelectedSequenceNodeNames.Count == 0)
                {
                    // Unlikely that there is no sequence node w/o predecessor in a precedence graph.
                    currentSelectedSequenceNodeNames.Add(allSequenceNodeNames[0]);
                }

                // Precedences missing either end are left out before the key lookup, so they can
                // never be reported.
                var locationPrecedences = currentSchedule.LocationPrecedences.Where(lp => lp.Predecessor != null && lp.Successor != null).ToArray();
                // Lets reported sequences be mapped back to their location precedence through the
                // canonized key.
                var keyNameToLpDict = locationPrecedences.SafeToDictionary(p => p.Key);
                // Each location precedence is wrapped so it can be checked by the same graph code
                // as schedule sequences. The same dummy distance is used for every wrapper.
                var allSequences = locationPrecedences.Select(locationPrecedence => new GenericSequence(locationPrecedence.Active, locationPrecedence.Predecessor, PrecedenceLoopDetector.DummyDistanceAlong, locationPrecedence.Successor, 0)).Cast<ISequence>().ToList();

                var suspectedLoopySequences = CheckForPrecedencesLoop(allSequenceNodeNames, allSequences, currentSelectedSequenceNodeNames);
                foreach (var sequence in suspectedLoopySequences)
                {
                    LocationPrecedence lp;
                    // Reported sequences whose key matches no location precedence are left out of
                    // the result.
                    if (keyNameToLpDict.TryGetValue(sequence.Key, out lp))
                    {
                        suspectedLoopyLocationPrecedences.Add(lp);
                    }
                }
            }

            return suspectedLoopyLocationPrecedences;
        }

        
        // Used in checking newly loaded DevelopmentSetup and precedence values being changed in DesignGridControl.
        // DevelopmentSetup becomes invalid and unrunnable if any loop is detected.
        public static List<ISequence> CheckForPrecedencesLoop(DevelopmentSetup developmentSetup)
        {
            List<ISequence> suspectedLoopySequences;

            var allSequenceNodeNames = developmentSetup.Design.ScheduleItems.OfType<ISequenceNode>().Select(node => node.Name).ToArray();
            if (allSequenceNodeNames.Any())
            {
                var allSequences = DevelopmentHelper.GetAllSequences(developmentSetup).ToList();
                // Same start rule as for location precedences. The first node name is the fallback
                // when no node lacks a predecessor.
                var currentSelectedSequenceNodeNames = new HashSet<string>(DevelopmentHelper.GetSequenceNodesWithoutPredecssors(developmentSetup, true).Select(node => node.Name));

                if (currentSelectedSequenceNodeNames.Count == 0)
                {
                    // Unlikely that there is no sequence node w/o predecessor in a precedence graph.
                    currentSelectedSequenceNodeNames.Add(allSequenceNodeNames[0]);
                }

                suspectedLoopySequences = CheckForPrecedencesLoop(allSequenceNodeNames, allSequences, currentSelectedSequenceNodeNames);
            }
            else
            {
                suspectedLoopySequences = new List<ISequence>();
            }

            return suspectedLoopySequences;
        }

        // Returns a list of sequences that are suspected to be in a precedence loop.
        // In theory this should be called recursively until no more loop is detected.
        public static List<ISequence> CheckForPrecedencesLoop(string[] allSequenceNodeNames, List<ISequence> allSequences, HashSet<string> currentSelectedSequenceNodeNames)
        {
            List<ISequence> suspectedLoopySequences = null;
            var precedenceGraph = new PrecedenceGraph();
            // Inactive sequences and those missing either end take no part in loop detection.
            var precedences = allSequences.Where(s => s.Active && s.Primary != null && s.Secondary != null).ToArray();

            // "Root" nodes are not allowed in an precedence graph that contains loop(s), but we always start from the supposedly root node, if there is a loop.
            var allPredecessorNodeNames = new HashSet<string>();
            // Collects every name that acts as a predecessor, with wildcard rules expanded against
            // all node names. A name is removed once visited, and the walk ends when none remain.
            foreach (var precedence in precedences)
            {
                if (NamedWildcardHelper.ContainsWildcard(precedence.Primary.Name))
                {
                    var namedWildcardMatchedPrecedences = NamedWildcardHelper.GetMatchingPrecedences(precedence.Primary.Name, precedence.Secondary.Name, allSequenceNodeNames);
                    foreach (var matchedPrecedence in namedWildcardMatchedPrecedences)
                    {
                        allPredecessorNodeNames.Add(matchedPrecedence.PredecessorName);
                    }
                }
                else
                {
                    allPredecessorNodeNames.Add(precedence.Primary.Name);
                }
            }

            do
            {
                var nextNodeNames = new HashSet<string>();
                foreach (var precedence in precedences)
                {
                    if (NamedWildcardHelper.ContainsWildcard(precedence.Primary.Name))
                    {
                        var namedWildcardMatchedPrecedences = NamedWildcardHelper.GetMatchingPrecedences(precedence.Primary.Name, precedence.Secondary.Name, allSequenceNodeNames);
                        // We are checking for loop after the change, hence we should just check \ those sequence nodes that are candidates, i.e. listed in currentSelectedSequenceNodeNames.
                        // Checking every pair-wise combination between matching sequence nodes may end up hanging the client.
                        foreach (var matchedPrecedence in namedWildcardMatchedPrecedences.Where(p => currentSelectedSequenceNodeNames.Contains(p.PredecessorName)))
                        {
                            // Blank successor names produced by wildcard matching are skipped so
                            // they do not become graph nodes.
                            foreach (var successorName in matchedPrecedence.MatchingSuccessorNamesList.Where(successorName => successorName.Trim().Length > 0))
                            {
                                suspectedLoopySequences = precedenceGraph.AddConnection(matchedPrecedence.PredecessorName, successorName, precedence);
                                if (suspectedLoopySequences.Count > 0)
                                {
                                    // Stop at the first loop detected, user may still have to resolve more loop cases.
                                    return suspectedLoopySequences;
                                }
                                // Only successors that are themselves predecessors are queued,
                                // because a node without outgoing edges cannot lead further.
                                if (allPredecessorNodeNames.Contains(successorName))
                                {
                                    nextNodeNames.Add(successorName);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (currentSelectedSequenceNodeNames.Contains(precedence.Primary.Name))
                        {
                            // We are checking for loop after the change, hence we should just check \ those sequence nodes that are candidates, i.e. listed in currentSelectedSequenceNodeNames.
                            // Checking every pair-wise combination between matching sequence nodes may end up hanging the client.
                            suspectedLoopySequences = precedenceGraph.AddConnection(precedence.Primary.Name, precedence.Secondary.Name, precedence);
                            if (suspectedLoopySequences.Count > 0)
                            {
                                // Stop at the first loop detected, user may still have to resolve more loop cases.
                                return suspectedLoopySequences;
                            }
                            if (allPredecessorNodeNames.Contains(precedence.Secondary.Name))
                            {
                                nextNodeNames.Add(precedence.Secondary.Name);
                            }
                        }
                    }
                }

                // Names expanded in this pass are no longer pending.
                allPredecessorNodeNames.RemoveWhere(nodeName => currentSelectedSequenceNodeNames.Contains(nodeName));
                if (allPredecessorNodeNames.Count > 0)
                {
                    // We can not move on without updating selectedSequenceNodeIds
                    currentSelectedSequenceNodeNames = nextNodeNames;
                    if (currentSelectedSequenceNodeNames.Count == 0)
                    {
                        // When no queued successor is still pending, an arbitrary pending
                        // predecessor is picked. This lets parts of the graph unreachable from the
                        // start nodes still be visited.
                        currentSelectedSequenceNodeNames.Add(allPredecessorNodeNames.First());
                    }
                }
                else
                {
                    currentSelectedSequenceNodeNames.Clear();
                }
            } 
            while (currentSelectedSequenceNodeNames.Count > 0);

            // Stays null when no connection was added at all, for example when every sequence is
            // inactive or no start node has outgoing edges.
            return suspectedLoopySequences ?? new List<ISequence>();
        }

        #endregion Public Members

        #region Private Members only

        /// <summary>
        /// Adapts a LocationPrecedence to ISequence. DelayDays is left at its default.
        /// </summary>
        internal class GenericSequence : ISequence
        {
            public GenericSequence(bool active, ISequenceNode primary, double primaryDistanceAlong, ISequenceNode secondary, double secondaryDistanceAlong)
            {
                this.Active = active;
                this.Primary = primary;
                this.PrimaryDistanceAlong = primaryDistanceAlong;
                this.Secondary = secondary;
                this.SecondaryDistanceAlong = secondaryDistanceAlong;
            }

            #region ISequence Members

            public bool Active { get; set; }
            public ISequenceNode Primary { get; set; }
            public double PrimaryDistanceAlong { get; set; }
            public double DelayDays { get; set; }
            public ISequenceNode Secondary { get; set; }
            public double SecondaryDistanceAlong { get; set; }

            #endregion ISequence Members

            // This is meant to be used in LocationsView to back reference a ISequence from a LocationPrecedence.
            public string Key { get { return NamedWildcardHelper.GetCanonizedPrecedenceKey(Primary, Secondary); } }
        }

        /*--------------------------------------------- PrecedenceGraph and PrecedenceNode (or vertexes)------------------------------*/
        internal class PrecedenceNode
        {
            private Dictionary<PrecedenceNode, List<ISequence>> nextNodesDict;
            public PrecedenceNode(string name)
            {
                this.Name = name;
            }

            public string Name { get; set; }

            private Dictionary<PrecedenceNode, List<ISequence>> NextNodesDict
            {
                get
                {
                    if (nextNodesDict == null)
                    {
                        nextNodesDict = new Dictionary<PrecedenceNode, List<ISequence>>();
                    }
                    return nextNodesDict;
                }
            }

            public static List<ISequence> GetLoopPaths(PrecedenceNode suspectedLoopNode)
            {
                // Starts with an empty visited list. The start node itself is not added, so it is
                // recognised only as the target.
                return GetPath(suspectedLoopNode, suspectedLoopNode, new List<string>()).ToList();
            }

            public void AddNextNode(PrecedenceNode nextNode, ISequence connectingSequence)
            {
                List<ISequence> p;
                // Several sequences between the same pair of nodes share one entry, so a reported
                // loop includes all of them.
                if (NextNodesDict.TryGetValue(nextNode, out p))
                {
                    p.Add(connectingSequence);
                }
                else
                {
                    p = new List<ISequence>(new[] {connectingSequence});
                    NextNodesDict.Add(nextNode, p);
                }
            }

            /// <summary>
            /// Returns the union of sequences on every path from fromNode to toNode found by
            /// depth-first search. The result is empty when none is found.
            /// </summary>
            private static HashSet<ISequence> GetPath(PrecedenceNode fromNode, PrecedenceNode toNode, IEnumerable<string> nodesAlongGetPath)
            {
                var path = new HashSet<ISequence>();
                foreach (var pair in fromNode.NextNodesDict)
                {
                    // A direct edge back to the start ends the scan of this node's remaining
                    // neighbours. Only the sequences of that direct edge are reported from this
                    // level.
                    if (pair.Key == toNode)
                    {
                        path.AddRange(pair.Value);
                        break;
                    }

                    // In case nodesAlongGetPath has a weird bug invalidating that condition at a later time. It happens when an edge access another edge that connects to the starting sequence.
                    // Additionally, this can happen when there are multiple \ different edges connecting from the same node.
                    var updatedNodesAlongGetPath = new HashSet<string>(nodesAlongGetPath);
                    var key = pair.Key.Name;
                    if (!updatedNodesAlongGetPath.Contains(key))
                    {
                        updatedNodesAlongGetPath.Add(key);

                        // Recursive function call
                        var p = GetPath(pair.Key, toNode, updatedNodesAlongGetPath);
                        if (p.Count > 0)
                        {
                            path.AddRange(pair.Value);
                            path.AddRange(p);
                        }
                    }
                }

                // The distance filter applies only at the outermost call, where the path starts
                // and ends at the same node.
                if (path.Count > 0 && fromNode == toNode)
                {
                    var firstSequence = path.First();
                    var lastSequence = path.Last();
                    // Filter down results from passing connections.
                    if (lastSequence.SecondaryDistanceAlong >= firstSequence.PrimaryDistanceAlong)
                    {
                        path.Clear();
                    }
                }

                return path;
            }
        }


        internal class PrecedenceGraph
        {
            private Dictionary<string, PrecedenceNode> nodes;
            private Dictionary<String, PrecedenceNode> Nodes
            {
                get
                {
                    if (nodes == null)
                    {
                        nodes = new Dictionary<string, PrecedenceNode>();
                    }
                    return nodes;
                }
            }

            /// <summary>
            /// Adds the edge first, then reports the sequences of any loop now passing through
            /// nextNodeName. The result is empty when there is none.
            /// </summary>
            public List<ISequence> AddConnection(string fromNodeName, string nextNodeName, ISequence connectingSequence)
            {
                // An AutomaticConnection is never treated as reaching an existing node, so adding
                // one never starts a loop search. For other sequences, the search runs only when
                // the target node was already in the graph, since a new node cannot close a cycle.
                bool nextNodeAlreadyExist = !(connectingSequence is AutomaticConnection) && Nodes.Keys.Contains(nextNodeName);
                var fromPrecedenceNode = AddOrGetNode(fromNodeName);
                var nextPrecedenceNode = AddOrGetNode(nextNodeName);
                fromPrecedenceNode.AddNextNode(nextPrecedenceNode, connectingSequence);
                if (!nextNodeAlreadyExist)
                {
                    return new List<ISequence>();
                }
                else
                {
                    // Searches for a path from the target node back to itself. This path can only
                    // exist through the edge just added together with edges added earlier.
                    return PrecedenceNode.GetLoopPaths(nextPrecedenceNode);
                }
            }

            private PrecedenceNode AddOrGetNode(string nodeName)
            {
                PrecedenceNode precedenceNode;
                if (!Nodes.TryGetValue(nodeName, out precedenceNode))
                {
                    precedenceNode = new PrecedenceNode(nodeName);
                    Nodes.Add(nodeName, precedenceNode);
                }
                return precedenceNode;
            }
        }
        #endregion Private Members only
    }
}
