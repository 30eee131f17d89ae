// Stand-in for UnityEngine's components that the scripts read and write: Camera, GUIText,
// GUITexture, SpriteRenderer, AudioSource, Animator, Animation, Collider, BoxCollider,
// ParticleSystem, Material and Texture2D. Nothing is drawn or played; each keeps its values.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        internal float fieldOfView = 60;

        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main => Host.objects
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => (Camera) g.GetComponent(typeof(Camera)))
            .FirstOrDefault(c => c != null && c.enabled);

        /// <summary>A perspective ray from the camera through the pixel.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            var tan = (float) System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            var aspect = Screen.width / (float) Screen.height;
            var local = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public Material material = new Material();
    }

    public class GUITexture : Behaviour
    {
        public Color color = Color.white;
        public Rect pixelInset;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        string state = "";

        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class ParticleSystem : Component
    {
        /// <summary>Nothing is emitted, so there is nothing to clear.</summary>
        public void Clear() { }
    }

    public class Texture2D : Object { }
}
