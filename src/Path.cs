namespace Pathfinding {
    /// <summary>
    /// The outcome of a search: the nodes from start to goal, their cost, the status and the
    /// number of tiles visited.
    /// </summary>
    public class Path<PathNodeType> {
        public readonly PathNodeType[] nodes;
        public readonly float pathCost;
        public readonly PathStatus status;
        public readonly int tilesVisited;

        public Path(PathNodeType[] pNodes, float pPathCost, PathStatus pStatus, int pTilesVisited) {
            nodes = pNodes;
            pathCost = pPathCost;
            status = pStatus;
            tilesVisited = pTilesVisited;
        }
    }
}
