// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only what BuildMenu calls.
// Unity is not rebuilt here; whatever runs the frames (example/) sets Time.deltaTime and calls Start() and Update().
namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public static class Time
    {
        /// <summary>
        /// Settable here; Unity's Time.deltaTime is read-only.
        /// </summary>
        public static float deltaTime { get; set; }
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = ".";
    }

    public readonly record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color black => new Color(0, 0, 0, 1);

        public override string ToString()
        {
            return $"RGBA({r}, {g}, {b}, {a})";
        }
    }
}

namespace UnityEngine.UI
{
}
