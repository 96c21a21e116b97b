/*
 * Marker attributes holding an integer Priority and, for the two scene attributes, a SceneName
 * string; nothing in them acts on these values.
 */
using System;

public class AppInitializerAttribute : Attribute {
    public readonly int Priority;

    /// <summary>
    /// Leaves Priority at its default of 0.
    /// </summary>
    public AppInitializerAttribute() {
    }

    public AppInitializerAttribute(int priority) {
        Priority = priority;
    }
}

public class SceneInitializer : Attribute {
    public readonly int Priority;

    /// <summary>
    /// Priority stays 0 here as well.
    /// </summary>
    public SceneInitializer(string sceneName) {
        SceneName = sceneName;
    }

    public SceneInitializer(string sceneName, int priority) {
        SceneName = sceneName;
        Priority = priority;
    }

    public string SceneName { get; private set; }
}

public class SceneLateStarter : Attribute {
    public readonly int Priority;

    public SceneLateStarter(string sceneName) {
        SceneName = sceneName;
    }

    public SceneLateStarter(string sceneName, int priority) {
        SceneName = sceneName;
        Priority = priority;
    }

    public string SceneName { get; private set; }
}
