/*
 * Keeps open nodes keyed by unique ID, so pushing a node again replaces its entry rather than
 * adding a duplicate. Pop scans every node linearly, removes the chosen one, and returns null when
 * empty.
 */
using System.Collections.Generic;

namespace Pathfinding.Datastructures {
    public class AStarStack {
        private Dictionary<long, IPathNode> _nodes = new Dictionary<long, IPathNode>();

        public AStarStack() {
        }

        public void Push(IPathNode pNode) {
            _nodes[pNode.GetUniqueID()] = pNode;
        }

        public IPathNode Pop() {
            IPathNode returnMe = null;
            foreach (var node in _nodes.Values) {
                // A candidate replaces the current pick only when CompareTo returns exactly 1, so
                // on ties the node enumerated first wins.
                if (returnMe == null || node.CompareTo(returnMe) == 1) {
                    returnMe = node;
                }
            }
            if (returnMe == null) {
                return null;
            }
            _nodes.Remove(returnMe.GetUniqueID());
            return returnMe;
        }

        public int Count
        {
            get
            {
                return _nodes.Values.Count;
            }
        }
    }
}
