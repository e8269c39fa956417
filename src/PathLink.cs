namespace Pathfinding {
    /// <summary>
    /// Joins two nodes; distance is the distance between them.
    /// </summary>
    public class PathLink {
        public readonly float distance;
        private IPathNode _nodeA;
        private IPathNode _nodeB;

        public PathLink(IPathNode pNodeA, IPathNode pNodeB) {
            _nodeA = pNodeA;
            _nodeB = pNodeB;
            distance = pNodeA.DistanceTo(pNodeB);
        }

        public IPathNode GetOtherNode(IPathNode pNode) {
            return pNode == _nodeA ? _nodeB : _nodeA;
        }
    }
}
