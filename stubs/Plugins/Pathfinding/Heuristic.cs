// Stand-in for the A* Pathfinding plug-in: the heuristic kinds (global, as the plug-in's 3.x versions declare them).
public enum Heuristic
{
    Manhattan,
    DiagonalManhattan,
    Euclidean,
    None
}
