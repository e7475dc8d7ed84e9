// Stand-ins for Unity's rendering, sound and device settings, as plain values: nothing is drawn and no
// sound device is used; a sound prints one line. Art is a blank placeholder with a name.
using System;

namespace UnityEngine
{
    public class Material : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Font : Object
    {
        public Material material { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
        /// <summary>
        /// Both names share one reference, unlike Unity, where reading material makes a copy for
        /// this renderer while sharedMaterial stays the common asset.
        /// </summary>
        public Material sharedMaterial { get { return material; } set { material = value; } }
    }

    public class Light : Component
    {
        public float range { get; set; } = 10;
    }

    public enum TextAnchor { MiddleCenter = 4 }

    [RequireComponent(typeof(Renderer))]
    public class TextMesh : Component
    {
        public string text { get; set; }
        public Font font { get; set; }
        public TextAnchor anchor { get; set; }
        public int fontSize { get; set; }
        public Color color { get; set; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public void Play() { Console.WriteLine("Sound: " + (clip != null ? clip.name : name)); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            Console.WriteLine("Sound: " + (clip != null ? clip.name : "none") + " at " + position);
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        /// <summary>This machine's memory in MB.</summary>
        public static int systemMemorySize
        {
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }
    }

    public static class QualitySettings
    {
        static int level;
        /// <summary>
        /// Only stores the index, unlike Unity, which applies that level's settings.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }
}
