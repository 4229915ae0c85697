// Stand-in for Unity (UnityEngine): IMGUI, and the parts with no engine behind them here (sound,
// animation, particles, materials, the terrain, collisions), which keep state only. Not Unity's
// code; only the members that the game's scripts and the host call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name;
    }

    public class Texture : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    // Each OnGUI pass records what it drew; a button takes the host's click when it lies inside it.
    public static class GUI
    {
        internal class Drawn
        {
            public string kind, text, name;
            public Rect rect;
        }

        internal static readonly List<Drawn> drawn = new List<Drawn>();
        internal static Vector3? click;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        internal static void Begin()
        {
            drawn.Clear();
            matrix = Matrix4x4.identity;
        }

        static Drawn Add(string kind, Rect r, string text, string name)
        {
            var s = matrix.scale;
            var d = new Drawn { kind = kind, text = text, name = name, rect = new Rect(r.x * s.x, r.y * s.y, r.width * s.x, r.height * s.y) };
            drawn.Add(d);
            return d;
        }

        static bool Take(Drawn d)
        {
            if (!(click is Vector3 p) || !d.rect.Contains(p)) return false;
            click = null;
            return true;
        }

        public static bool Button(Rect position, string text, GUIStyle style) => Take(Add("button", position, text, style?.name));
        public static bool Button(Rect position, Texture image) => Take(Add("button", position, null, image?.name));
        public static void Label(Rect position, string text, GUIStyle style) => Add("label", position, text, style?.name);
        public static void DrawTexture(Rect position, Texture image) => Add("texture", position, null, image?.name);
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static bool fog;
        public static Color fogColor, ambientLight;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { }
    }

    // Play makes the clip the current one.
    public class Animation : Behaviour
    {
        internal string clip;
        public bool Play(string animation) { clip = animation; return true; }
        public void Stop(string name) { if (clip == name) clip = null; }
        public bool IsPlaying(string name) => clip == name;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material material = new Material();
    }

    // Flat: its height is the height of its object.
    public class Terrain : Behaviour
    {
        public static Terrain activeTerrain =>
            Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Terrain>()).FirstOrDefault(t => t != null && t.enabled);

        public float SampleHeight(Vector3 worldPosition) => transform.position.y;
    }

    public class Collision
    {
        internal Collision(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }
}
