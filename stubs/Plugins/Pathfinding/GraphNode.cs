// Stand-in for the A* Pathfinding plug-in: a node of the graph, with its position, walkability and tag.
using UnityEngine;

namespace Pathfinding
{
    public class GraphNode
    {
        public Vector3 position;
        public bool Walkable = true;
        public uint Tag;

        public GraphNode(Vector3 position)
        {
            this.position = position;
        }
    }
}
