/*
 * Runs an A*-style search over linked nodes and writes its state (visited, pathCostHere,
 * distanceToGoal, linkLeadingHere, start and goal flags) onto the nodes themselves, where it stays
 * after the call. FindPath expands the current node's links through TryQueueNewTile into an
 * AStarStack, pops the next node until the goal is popped or nothing is left, then follows
 * linkLeadingHere back to the start.
 */
using System;
using System.Collections.Generic;
using Pathfinding.Datastructures;

namespace Pathfinding
{
    public class PathSolver<PathNodeType> where PathNodeType : IPathNode
    {
        public PathSolver()
        {
        }

        //Try to queue and initialize a new node. Only if we haven't been there before, or the path is
        //better than what we got before
        //This can only be called for 'old' nodes, so the calculation of the parent node's prosperities
        //is done
        private void TryQueueNewTile(IPathNode pNewNode, 
                                     PathLink pLink, 
                                     AStarStack pNodesToVisit,
                                     IPathNode pGoal)
        {
            IPathNode parentNode = pLink.GetOtherNode(pNewNode);
            // Cost of arriving is the parent's cost plus the new node's base cost plus the link
            // length; for example, 5 + 1 + 2 = 8.
            float totalPathCost = parentNode.pathCostHere
                                + pNewNode.baseCost
                                + pLink.distance;

            // A null linkLeadingHere marks a node not reached yet. A reached node is updated only
            // for a strictly cheaper cost, such as stored 10 versus new 8. Re-pushing then
            // replaces its open entry by ID.
            if (pNewNode.linkLeadingHere == null || pNewNode.pathCostHere > totalPathCost) {
                // Stores twice the distance to the goal on the node.
                pNewNode.distanceToGoal = pNewNode.DistanceTo(pGoal) * 2f;
                pNewNode.pathCostHere = totalPathCost;
                pNewNode.linkLeadingHere = pLink;
                pNodesToVisit.Push(pNewNode);
            }
        }

        public Path<PathNodeType> FindPath(IPathNode pStart, 
                                           IPathNode pGoal,
                                           IPathNetwork<PathNodeType> pNetwork,
                                           bool pReset)
        {
            // A null network throws, but a null start or goal returns an empty unreachable path.
            if (pNetwork == null) {
                throw new Exception("pNetwork is null");
            }
            if (pStart == null || pGoal == null) {
                return new Path<PathNodeType>(
                    new PathNodeType[0], 
                    0,
                    PathStatus.DESTINATION_UNREACHABLE,
                    0);
            }
            // The same start and goal give an empty path with zero cost and zero tiles visited,
            // not a one-node path.
            if (pStart == pGoal) {
                return new Path<PathNodeType>(
                    new PathNodeType[0],  
                    0,
                    PathStatus.ALREADY_THERE,
                    0);
            }

            // Counts the start node plus each node popped from the open set.
            int tilesVisited = 0;
            if (pReset) {
                pNetwork.Reset();
            }
            pStart.isStartNode = true;
            pGoal.isGoalNode = true;

            List<PathNodeType> path = new List<PathNodeType>();
            IPathNode currentNode = pStart; //Where we start from

            currentNode.visited = true; //Consider the start node visited. Never try to queue it up again
            currentNode.linkLeadingHere = null;

            AStarStack openTiles = new AStarStack();
            PathStatus status = PathStatus.NOT_CALCULATED_YET;

            //Expand the start node
            //It's the only node that is expanded without being deqeued from the queue first
            tilesVisited = 1;
            // Each pass expands currentNode by queueing its unvisited neighbours, then pops the
            // next node to expand.
            while(status == PathStatus.NOT_CALCULATED_YET) {
                foreach (PathLink link in currentNode.links) {
                    IPathNode newNode = link.GetOtherNode(currentNode);
                    if (newNode.visited) {
                        continue;
                    }
                    else {
                        TryQueueNewTile(newNode, 
                                        link, 
                                        openTiles, 
                                        pGoal);
                    }
                }

                // An empty open set means every reachable node was expanded without reaching the
                // goal.
                if (openTiles.Count == 0) {
                    status = PathStatus.DESTINATION_UNREACHABLE;
                    break;
                }

                currentNode = openTiles.Pop();
                ++tilesVisited;
                currentNode.visited = true;
                // The goal counts as reached only when popped, not when queued, so a cheaper route
                // found later can still replace its link.
                if (currentNode == pGoal) {
                    status = PathStatus.FOUND_GOAL;
                    break;
                }
            }

            float pathCost = 0;
            if (status == PathStatus.FOUND_GOAL) {
                // On failure pathCost stays 0 and the path stays empty.
                pathCost = currentNode.pathCostHere;
                // Walks links back from the goal. For a goal C reached via B from A, this collects
                // C and B, adds A, then reverses to A, B, C.
                while (currentNode != pStart) { 
                    path.Add((PathNodeType)currentNode);
                    currentNode = currentNode.linkLeadingHere.GetOtherNode(currentNode);
                }
                path.Add((PathNodeType)currentNode);
                path.Reverse();
            }

            return new Path<PathNodeType>(
                path.ToArray(),
                pathCost,
                status,
                tilesVisited);
        }
    }
}
