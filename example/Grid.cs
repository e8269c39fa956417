/*
 * Builds a grid network from text lines, with one GridNode per non-wall character, and links each
 * node to its existing left and upper neighbours so that every pair of adjacent open cells shares
 * one PathLink. GetNode returns null for walls and for coordinates outside the grid. Reset clears
 * the per-search state of every node so that another search can start.
 */
using System;
using Pathfinding;

namespace Example {
    /// <summary>
    /// A network built from map lines: '#' is a wall, '.' floor with baseCost 0, a digit floor with
    /// that baseCost. Each cell is linked to its open neighbours left, right, up and down.
    /// </summary>
    public class Grid : IPathNetwork<GridNode> {
        private GridNode[,] _nodes;

        public Grid(string[] pLines) {
            int width = 0;
            foreach (string line in pLines) {
                width = Math.Max(width, line.Length);
            }
            // Columns span the longest line, so cells past the end of a shorter line stay null,
            // just like walls.
            _nodes = new GridNode[width, pLines.Length];
            for (int y = 0; y < pLines.Length; y++) {
                for (int x = 0; x < pLines[y].Length; x++) {
                    char c = pLines[y][x];
                    if (c == '#') {
                        continue;
                    }
                    GridNode node = new GridNode(x, y, c == '.' ? 0 : c - '0');
                    _nodes[x, y] = node;
                    // Only the left and upper neighbours are joined, because those nodes already
                    // exist; the right and lower ones join back when they are built, so each pair
                    // gets exactly one link.
                    Join(node, GetNode(x - 1, y));
                    Join(node, GetNode(x, y - 1));
                }
            }
        }

        /// <summary>
        /// The same link object goes into both nodes' lists, so either end can reach the other
        /// through GetOtherNode.
        /// </summary>
        private void Join(GridNode pNode, GridNode pNeighbour) {
            if (pNeighbour == null) {
                return;
            }
            PathLink link = new PathLink(pNode, pNeighbour);
            pNode.links.Add(link);
            pNeighbour.links.Add(link);
        }

        public GridNode GetNode(int pX, int pY) {
            if (pX < 0 || pY < 0 || pX >= _nodes.GetLength(0) || pY >= _nodes.GetLength(1)) {
                return null;
            }
            return _nodes[pX, pY];
        }

        public void Reset() {
            foreach (GridNode node in _nodes) {
                if (node == null) {
                    continue;
                }
                node.visited = false;
                node.pathCostHere = 0;
                node.distanceToGoal = 0;
                node.linkLeadingHere = null;
                node.isStartNode = false;
                node.isGoalNode = false;
            }
        }
    }
}
