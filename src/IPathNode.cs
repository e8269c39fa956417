using System;
using System.Collections.Generic;

namespace Pathfinding {
    /// <summary>
    /// A node of the caller's network. CompareTo returns 1 when this node should leave the open
    /// set before the other one, i.e. when its pathCostHere + distanceToGoal is lower.
    /// </summary>
    public interface IPathNode : IPoint, IComparable {
        float baseCost { get; }
        float pathCostHere { get; set; }
        float distanceToGoal { get; set; }
        bool isStartNode { get; set; }
        bool isGoalNode { get; set; }
        bool visited { get; set; }
        PathLink linkLeadingHere { get; set; }
        List<PathLink> links { get; }
        long GetUniqueID();
    }
}
