// Stand-in for the A* Pathfinding plug-in: the Seeker asks for a path; here every path is the straight line from start to end.
using UnityEngine;
using Pathfinding;

public class Seeker : MonoBehaviour
{
    public Path StartPath(Vector3 start, Vector3 end)
    {
        Path p = new Path();
        p.vectorPath.Add(start);
        p.vectorPath.Add(end);
        return p;
    }
}
