// Stand-in for the A* Pathfinding plug-in: a path search and its result (the points to walk).
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public class Path
    {
        public bool error;
        public List<Vector3> vectorPath = new List<Vector3>();
    }
}
