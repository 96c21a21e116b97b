// Stand-in for the DecalSystem plug-in: the game only names its namespace (using DecalSystem;), so it holds the decal component alone; drawing does nothing.
using UnityEngine;

namespace DecalSystem
{
    public class Decal : MonoBehaviour
    {
    }
}
