// Stand-in of Unity's engine: Screen, Input, Touch, SystemInfo, Handheld (values held for the game; no device).
using System;

namespace UnityEngine
{
    public sealed class Screen
    {
        static int s_width = 1280;
        static int s_height = 720;

        public static int width { get { return s_width; } }
        public static int height { get { return s_height; } }
        public static ScreenOrientation orientation { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Applied at once, while Unity switches resolution only when the current frame ends;
            // the fullscreen argument is ignored.
            s_width = width;
            s_height = height;
        }
    }

    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5,
        Landscape = 3
    }

    public sealed class Input
    {
        /// <summary>
        /// Always empty, so touchCount is always 0, unlike Unity, which reports the device's
        /// touches.
        /// </summary>
        static readonly Touch[] s_touches = new Touch[0];

        public static int touchCount { get { return s_touches.Length; } }
        public static Vector3 mousePosition { get; set; }

        public static Touch GetTouch(int index) { return s_touches[index]; }
        /// <summary>
        /// Always false, because no mouse is read here, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return false; }
        // The frame each key the host pressed goes down in; it comes up in the frame after.
        static readonly System.Collections.Generic.Dictionary<KeyCode, int> s_pressed = new System.Collections.Generic.Dictionary<KeyCode, int>();

        /// <summary>The host's key press (the device's back key is Escape): down in the next frame.</summary>
        public static void PressKey(KeyCode key) { s_pressed[key] = Time.frameCount + 1; }
        public static bool GetKeyDown(KeyCode key) { int frame; return s_pressed.TryGetValue(key, out frame) && frame == Time.frameCount; }
        public static bool GetKeyUp(KeyCode key) { int frame; return s_pressed.TryGetValue(key, out frame) && frame + 1 == Time.frameCount; }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Menu = 319
    }

    public sealed class SystemInfo
    {
        static string s_id;

        /// <summary>A per-installation id kept under Application.persistentDataPath.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_id == null)
                {
                    string file = System.IO.Path.Combine(Application.persistentDataPath, "device-id");
                    if (System.IO.File.Exists(file)) s_id = System.IO.File.ReadAllText(file).Trim();
                    else
                    {
                        s_id = Guid.NewGuid().ToString("N");
                        System.IO.File.WriteAllText(file, s_id);
                    }
                }
                return s_id;
            }
        }
    }

    public sealed class Handheld
    {
        public static bool PlayFullScreenMovie(string path) { return PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.Full); }
        public static bool PlayFullScreenMovie(string path, Color bgColor) { return PlayFullScreenMovie(path, bgColor, FullScreenMovieControlMode.Full); }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return PlayFullScreenMovie(path, bgColor, controlMode, FullScreenMovieScalingMode.AspectFit); }

        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            Console.Out.WriteLine("PlayFullScreenMovie " + path);
            // The player pauses the app while the movie plays (nothing is shown here) and resumes it after.
            EngineLoop.Pause(true);
            EngineLoop.Pause(false);
            return true;
        }

        /// <summary>
        /// Does nothing, while Unity vibrates the device.
        /// </summary>
        public static void Vibrate() { }
    }

    public enum FullScreenMovieControlMode
    {
        Full = 0,
        Minimal = 1,
        CancelOnInput = 2,
        Hidden = 3
    }

    public enum FullScreenMovieScalingMode
    {
        None = 0,
        AspectFit = 1,
        AspectFill = 2,
        Fill = 3
    }
}
