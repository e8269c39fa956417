/*
 * Loads the map file named by the first argument and reads the remaining arguments as start and
 * goal pairs of "x,y" coordinates. For each pair it prints the status, cost, tiles visited and
 * cells of the path.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using Pathfinding;

// Usage: dotnet run --project example -- MAPFILE X,Y X,Y [X,Y X,Y ...]
Grid grid = new Grid(File.ReadAllLines(args[0]));
PathSolver<GridNode> solver = new PathSolver<GridNode>();

GridNode Cell(string pText) {
    int[] xy = pText.Split(',').Select(int.Parse).ToArray();
    return grid.GetNode(xy[0], xy[1]);
}

// The loop needs both i and i + 1, so an odd trailing argument is ignored.
for (int i = 1; i + 1 < args.Length; i += 2) {
    Path<GridNode> path = solver.FindPath(Cell(args[i]), Cell(args[i + 1]), grid, true);
    Console.WriteLine($"{args[i]} -> {args[i + 1]}: {path.status}, cost {path.pathCost}, "
                      + $"tiles visited {path.tilesVisited}, path "
                      + string.Join(" ", path.nodes.Select(n => $"{n.x},{n.y}")));
}
