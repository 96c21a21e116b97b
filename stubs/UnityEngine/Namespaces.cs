// Stand-in of Unity's engine: the sub-namespaces the game's files name in their using lines.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : UnityEngine.Behaviour
    {
    }
}

namespace UnityEditor
{
    public static class EditorApplication
    {
    }
}
