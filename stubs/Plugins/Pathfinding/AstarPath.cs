// Stand-in for the A* Pathfinding plug-in: AstarPath holds one open, flat grid graph at the object's height (nodes made as they are asked for), answering node queries; paths are straight lines (see Seeker).
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    public Heuristic heuristic = Heuristic.Euclidean;
    public float nodeSize = 1.0f;

    readonly Dictionary<long, GraphNode> nodes = new Dictionary<long, GraphNode>();

    void Awake()
    {
        active = this;
    }

    void OnDestroy()
    {
        if (active == this)
            active = null;
    }

    /// <summary>Paths are answered when asked, so there is nothing to wait for.</summary>
    public static void WaitForPath(Path p)
    {
    }

    /// <summary>Scanning rebuilds the graph: every node is walkable again with tag 0.</summary>
    public void Scan()
    {
        nodes.Clear();
    }

    /// <summary>The node of the cell holding a position.</summary>
    public GraphNode FindNode(Vector3 position)
    {
        int x = Mathf.RoundToInt(position.x / nodeSize);
        int z = Mathf.RoundToInt(position.z / nodeSize);
        long key = ((long)x << 32) ^ (uint)z;
        GraphNode node;
        if (!nodes.TryGetValue(key, out node))
        {
            node = new GraphNode(new Vector3(x * nodeSize, transform.position.y, z * nodeSize));
            nodes.Add(key, node);
        }
        return node;
    }

    /// <summary>The nearest node, and the position on the graph's plane nearest to the one asked.</summary>
    public NNInfo GetNearest(Vector3 position)
    {
        GraphNode node = FindNode(position);
        return new NNInfo(node, new Vector3(position.x, node.position.y, position.z));
    }
}
