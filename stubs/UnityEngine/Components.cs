// Stands in for the Unity engine's built-in components, assets and immediate-mode GUI, with only
// the members that the scripts in src/ call. It is not Unity and renders nothing: what a player
// would see or hear is printed a line each, and what GUI draws is kept in Engine.drawn.
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class AudioClip : Object { }

    public class GUISkin : Object { }

    public class GUIStyle
    {
        public string name;
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;

        /// <summary>The active camera tagged "MainCamera".</summary>
        public static Camera main => Engine.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        /// <summary>The ray from the camera through a screen point, y counted from the bottom.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = (float)System.Math.Tan(fieldOfView * System.Math.PI / 360);
            Vector3 view = new Vector3((2 * pos.x / Screen.width - 1) * tan * Screen.width / Screen.height, (2 * pos.y / Screen.height - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * view);
        }
    }

    /// <summary>A box of size times the object's scale, around its position, square to the axes.</summary>
    public class BoxCollider : Component
    {
        public Vector3 size = Vector3.one;
    }

    /// <summary>Flat ground at the terrain object's height.</summary>
    public class Terrain : Component
    {
        public static Terrain activeTerrain => Engine.Active<Terrain>().FirstOrDefault();

        public float SampleHeight(Vector3 worldPosition) => transform.position.y;
    }

    public class Animation : Component
    {
        /// <summary>The animation playing, or null.</summary>
        public string playing;

        public bool Play(string animation)
        {
            if (playing != animation)
                Engine.Say($"{name} animation: {animation}");
            playing = animation;
            return true;
        }
    }

    /// <summary>Music plays from Play until Stop; a one-shot is a single sound.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        /// <summary>With no clip nothing plays, and isPlaying stays false.</summary>
        public void Play()
        {
            if (!isPlaying && clip != null)
                Engine.Say($"music on: {clip.name}");
            isPlaying = clip != null;
        }

        public void Stop()
        {
            if (isPlaying)
                Engine.Say($"music off: {clip?.name}");
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Engine.Say($"sound: {clip?.name}");
    }

    /// <summary>A texture on the screen; pixelInset is its rect in pixels, y counted from the bottom.</summary>
    public class GUITexture : Component
    {
        public Texture texture;
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static bool enabled = true;

        public static void Box(Rect position, string text) => Draw("Box", position, text, "box");

        public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text, style.name);

        public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text, style.name);

        public static void DrawTexture(Rect position, Texture image) => Draw("DrawTexture", position, image?.name, "");

        /// <summary>True when GUI is enabled and this frame's click lies in the rect on the screen; the first button to take it uses it up.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect onScreen = Draw("Button", position, text, style.name);
            if (!enabled || Input.click == null || Input.clickUsed || !onScreen.Contains(Input.click.Value))
                return false;
            Input.clickUsed = true;
            return true;
        }

        static Rect Draw(string kind, Rect position, string text, string style)
        {
            Vector3 from = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0));
            Vector3 to = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height, 0));
            Rect onScreen = new Rect(from.x, from.y, to.x - from.x, to.y - from.y);
            Engine.drawn.Add(new Drawn { kind = kind, text = text, style = style, rect = onScreen });
            return onScreen;
        }
    }
}
