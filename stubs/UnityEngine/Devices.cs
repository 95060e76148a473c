// Stand-in for the Unity engine: what a renderer, a sound device or a particle system would show
// or play. Each prints one console line from the values the game computed.
using System;

namespace UnityEngine
{
    internal static class Devices
    {
        /// <summary>Only what is in the scene is shown: a prefab is not.</summary>
        internal static void Show(Component who, string what)
        {
            if (who.gameObject.IsLive) Console.WriteLine($"[{who.name}] {what}");
        }

        /// <summary>Prints a colour when it moves to another half step of alpha (or another tint), not on every frame of a fade.</summary>
        internal static void ShowColor(Component who, ref string shown, Color color)
        {
            string text = new Color(color.r, color.g, color.b, (float)Math.Round(color.a * 2) / 2).ToString();
            if (text != shown) Show(who, "color " + text);
            shown = text;
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        private Color shownColor = Color.white;
        private string shown;
        private Sprite shownSprite;

        public Color color { get => shownColor; set { shownColor = value; Devices.ShowColor(this, ref shown, value); } }
        public Sprite sprite { get => shownSprite; set { shownSprite = value; Devices.Show(this, "sprite " + value); } }
    }

    public class Animator : Component
    {
        public void Play(string stateName) => Devices.Show(this, "animation " + stateName);
        public void CrossFade(string stateName, float normalizedTransitionDuration) => Devices.Show(this, $"animation fades into {stateName}");
    }

    public class Camera : Component
    {
        private float size = 5f;
        private bool shaken;

        /// <summary>At the end of a frame: says when the view leaves its place in its parent (a shake) and when it is back.</summary>
        internal void Render()
        {
            bool now = transform.localPosition.x != 0 || transform.localPosition.y != 0 || transform.localRotation.z != 0;
            if (now != shaken) Devices.Show(this, now ? "view shakes" : "view steady");
            shaken = now;
        }

        public float orthographicSize
        {
            get => size;
            set
            {
                if (Math.Round(value * 2) != Math.Round(size * 2)) Devices.Show(this, $"orthographic size {value:0.0}");
                size = value;
            }
        }
    }

    public class ParticleSystem : Component
    {
        public void Play() => Devices.Show(this, $"particles play at {transform.position}");
        public void Emit(int count) => Devices.Show(this, $"emits {count} particles at {transform.position}");
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Devices.Show(this, "plays " + clip.name);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        private Color shownColor = Color.white;
        private string shown;
        public Color color { get => shownColor; set { shownColor = value; Devices.ShowColor(this, ref shown, value); } }
    }

    public class Text : Component
    {
        private string shownText = "";
        public string text { get => shownText; set { shownText = value; Devices.Show(this, "text " + value); } }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Empty: the scripts import the namespace and call nothing in it.</summary>
    public static class SceneManager { }
}
