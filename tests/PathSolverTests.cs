/*
 * Runs PathSolver on small Grid maps and checks the path cells, cost, visit count, unreachable and
 * identical ends, the need to reset between searches, and rerouting around costly cells. It also
 * checks that the AStarStack open set keeps one entry per node and pops the best one. Cells
 * formats a path as space-separated x,y pairs for comparison.
 */
using System;
using System.Linq;
using Example;
using Pathfinding.Datastructures;
using Xunit;

namespace Pathfinding.Tests {
    public class PathSolverTests {
        private PathSolver<GridNode> _solver = new PathSolver<GridNode>();

        private static string Cells(Path<GridNode> pPath) {
            return string.Join(" ", pPath.nodes.Select(n => n.x + "," + n.y));
        }

        [Fact]
        public void FindsPathWithItsCost() {
            Grid grid = new Grid(new[] { ".2." });
            Path<GridNode> path = _solver.FindPath(grid.GetNode(0, 0), grid.GetNode(2, 0), grid, true);
            Assert.Equal(PathStatus.FOUND_GOAL, path.status);
            Assert.Equal("0,0 1,0 2,0", Cells(path));
            // Four equals the two unit steps plus the middle cell's baseCost of 2.
            Assert.Equal(4f, path.pathCost);
            Assert.Equal(3, path.tilesVisited);
        }

        [Fact]
        public void ReportsUnreachableAndMissingEnds() {
            Grid grid = new Grid(new[] { "..#." });
            Path<GridNode> walledOff = _solver.FindPath(grid.GetNode(0, 0), grid.GetNode(3, 0), grid, true);
            Assert.Equal(PathStatus.DESTINATION_UNREACHABLE, walledOff.status);
            Assert.Empty(walledOff.nodes);
            Assert.Equal(0f, walledOff.pathCost);
            // The goal (2,0) is a wall, so GetNode passes null and the search visits no tiles.
            Path<GridNode> wall = _solver.FindPath(grid.GetNode(0, 0), grid.GetNode(2, 0), grid, true);
            Assert.Equal(PathStatus.DESTINATION_UNREACHABLE, wall.status);
            Assert.Equal(0, wall.tilesVisited);
        }

        [Fact]
        public void ReportsAlreadyThere() {
            Grid grid = new Grid(new[] { ".." });
            Path<GridNode> path = _solver.FindPath(grid.GetNode(1, 0), grid.GetNode(1, 0), grid, true);
            Assert.Equal(PathStatus.ALREADY_THERE, path.status);
            Assert.Empty(path.nodes);
        }

        [Fact]
        public void SearchesAgainOnlyAfterReset() {
            Grid grid = new Grid(new[] { "..." });
            _solver.FindPath(grid.GetNode(0, 0), grid.GetNode(2, 0), grid, true);
            // Passing false leaves the state from the first search in place, and the solver then
            // reports the goal unreachable.
            Path<GridNode> stale = _solver.FindPath(grid.GetNode(2, 0), grid.GetNode(0, 0), grid, false);
            Assert.Equal(PathStatus.DESTINATION_UNREACHABLE, stale.status);
            Path<GridNode> again = _solver.FindPath(grid.GetNode(2, 0), grid.GetNode(0, 0), grid, true);
            Assert.Equal("2,0 1,0 0,0", Cells(again));
            // A null network must throw exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => _solver.FindPath(grid.GetNode(0, 0), grid.GetNode(2, 0), null, true));
        }

        [Fact]
        public void GoesAroundCostlyCellsWhenACheaperRouteIsFoundLater() {
            Grid grid = new Grid(new[] { ".929", "...." });
            // The top row costs three steps plus baseCosts 2 and 9, which is 14, while dropping to
            // the open lower row costs five unit steps.
            Path<GridNode> path = _solver.FindPath(grid.GetNode(3, 0), grid.GetNode(0, 0), grid, true);
            Assert.Equal("3,0 3,1 2,1 1,1 0,1 0,0", Cells(path));
            Assert.Equal(5f, path.pathCost);
        }

        [Fact]
        public void OpenSetKeepsOneEntryPerNodeAndPopsTheBest() {
            Grid grid = new Grid(new[] { ".." });
            GridNode costly = grid.GetNode(0, 0);
            GridNode cheap = grid.GetNode(1, 0);
            // Both nodes have distanceToGoal 0, so raising costly's pathCostHere to 3 makes cheap
            // the better node.
            costly.pathCostHere = 3;
            AStarStack open = new AStarStack();
            open.Push(costly);
            open.Push(cheap);
            // The repeated push must not add a second entry.
            open.Push(costly);
            Assert.Equal(2, open.Count);
            Assert.Same(cheap, open.Pop());
            Assert.Same(costly, open.Pop());
            // An empty stack pops null.
            Assert.Null(open.Pop());
        }
    }
}
