// Stand-in of Unity's engine: Time, read from the frame loop.
namespace UnityEngine
{
    public sealed class Time
    {
        public static float time { get { return EngineLoop.s_inFixedStep ? EngineLoop.s_fixedTime : EngineLoop.s_time; } }
        public static float deltaTime { get { return EngineLoop.s_deltaTime; } }
        public static float unscaledDeltaTime { get { return EngineLoop.s_unscaledDeltaTime; } }
        public static float realtimeSinceStartup { get { return (float)EngineLoop.s_clock.Elapsed.TotalSeconds; } }
        public static int frameCount { get { return EngineLoop.s_frameCount; } }
        /// <summary>
        /// Same as frameCount here; Unity counts only frames actually rendered.
        /// </summary>
        public static int renderedFrameCount { get { return EngineLoop.s_frameCount; } }

        public static float timeScale
        {
            get { return EngineLoop.s_timeScale; }
            set { EngineLoop.s_timeScale = value < 0f ? 0f : value; }
        }

        public static float fixedDeltaTime
        {
            get { return EngineLoop.s_fixedDeltaTime; }
            set { EngineLoop.s_fixedDeltaTime = value; }
        }
    }
}
