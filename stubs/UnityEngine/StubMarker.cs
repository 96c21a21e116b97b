namespace UnityEngine { internal static class StubMarker { } }
