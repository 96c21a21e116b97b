namespace Plugins { internal static class StubMarker { } }
