// Stand-in for the Unity engine's components: placeholders that hold what the scripts set, with clips that
// play for their length, sounds that go to the device log, and a camera that casts rays through the screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        /// <summary>How long a clip plays when the scene gives it no length.</summary>
        public const float defaultLength = 1;

        Dictionary<string, float> lengths = new Dictionary<string, float>();
        List<string> queue = new List<string>();
        float elapsed;
        internal bool wasActive;

        /// <summary>Plays when the object becomes active.</summary>
        public string defaultClip;

        /// <summary>The clip that plays now, or null.</summary>
        public string playing { get; private set; }

        /// <summary>Gives a clip its length; an infinite one loops.</summary>
        public void AddClip(string clip, float length)
        {
            lengths[clip] = length;
        }

        public void Play(string clip)
        {
            queue.Clear();
            playing = clip;
            elapsed = 0;
        }

        public void PlayQueued(string clip)
        {
            if (playing == null) Play(clip);
            else queue.Add(clip);
        }

        public void CrossFadeQueued(string clip, float fadeLength)
        {
            PlayQueued(clip);
        }

        public void CrossFade(string clip, float fadeLength)
        {
            Play(clip);
        }

        public void Stop()
        {
            queue.Clear();
            playing = null;
        }

        public bool IsPlaying(string clip)
        {
            return playing == clip;
        }

        internal void Advance(float dt)
        {
            if (playing == null) return;
            elapsed += dt;
            float length;
            if (!lengths.TryGetValue(playing, out length)) length = defaultLength;
            if (elapsed + 1e-4f < length) return;
            playing = null;
            if (queue.Count == 0) return;
            string next = queue[0];
            queue.RemoveAt(0);
            playing = next;
            elapsed = 0;
        }

        internal override Component Copy()
        {
            var copy = (Animation)base.Copy();
            copy.lengths = new Dictionary<string, float>(lengths);
            copy.queue = new List<string>(queue);
            copy.wasActive = false;
            return copy;
        }
    }

    public class AudioClip : Object { }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public sealed class AudioSource : Behaviour
    {
        public float volume = 1;

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("sound: " + clip);
        }
    }

    public sealed class Collider : Behaviour
    {
        /// <summary>The box around the object's position that rays meet.</summary>
        public Vector3 size = Vector3.one;
    }

    public sealed class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.material = new Material { name = material.name, mainTexture = material.mainTexture };
            return copy;
        }
    }

    public class GUIElement : Behaviour { }

    public sealed class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
    }

    public sealed class GUITexture : GUIElement
    {
        public Rect pixelInset;
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
    }

    public sealed class Camera : Behaviour
    {
        const double FieldOfView = 60;

        /// <summary>The ray from the camera through a pixel, in perspective over the screen.</summary>
        public Ray ScreenPointToRay(Vector3 point)
        {
            float tan = (float)Math.Tan(FieldOfView * Math.PI / 360);
            float aspect = (float)Screen.width / Screen.height;
            var local = new Vector3((2 * point.x / Screen.width - 1) * tan * aspect, (2 * point.y / Screen.height - 1) * tan, 1);
            return new Ray(transform.position, (transform.rotation * local).normalized);
        }
    }
}
