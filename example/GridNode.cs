using System;
using System.Collections.Generic;
using Pathfinding;

namespace Example {
    /// <summary>
    /// One open cell of the map at (x, y).
    /// </summary>
    public class GridNode : IPathNode {
        public readonly int x;
        public readonly int y;
        public float baseCost { get; private set; }
        public float pathCostHere { get; set; }
        public float distanceToGoal { get; set; }
        public bool isStartNode { get; set; }
        public bool isGoalNode { get; set; }
        public bool visited { get; set; }
        public PathLink linkLeadingHere { get; set; }
        public List<PathLink> links { get; } = new List<PathLink>();

        public GridNode(int pX, int pY, float pBaseCost) {
            x = pX;
            y = pY;
            baseCost = pBaseCost;
        }

        public long GetUniqueID() {
            return ((long)y << 32) | (uint)x;
        }

        public float DistanceTo(IPoint pPoint) {
            GridNode other = (GridNode)pPoint;
            return MathF.Sqrt((other.x - x) * (other.x - x) + (other.y - y) * (other.y - y));
        }

        // The node with the lower pathCostHere + distanceToGoal compares as 1: it leaves the open set first.
        public int CompareTo(object pOther) {
            GridNode other = (GridNode)pOther;
            return (other.pathCostHere + other.distanceToGoal).CompareTo(pathCostHere + distanceToGoal);
        }
    }
}
