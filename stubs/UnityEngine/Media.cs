// Stand-in for the Unity engine's cameras, sound, animation, renderers and screen GUI: each keeps
// the values the scripts set and read (nothing is drawn or heard). GUITexture.HitTest is true where
// a screen point lies in its pixelInset rect.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float orthographicSize { get; set; } = 5f;
        /// <summary>
        /// The full screen width and height are given here whatever the camera's viewport rect;
        /// Unity gives the pixel size of the camera's viewport.
        /// </summary>
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        /// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
        public static Camera main => PlayerLoop.Objects
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1f;
        public float volume { get; set; } = 1f;
        public float minDistance { get; set; } = 1f;
        public bool loop { get; set; }
        public int PlayCount { get; private set; }
        /// <summary>
        /// Play only counts calls in this stub and nothing is heard; Unity plays the clip.
        /// </summary>
        public void Play() => PlayCount++;
    }

    public sealed class AudioListener : Behaviour
    {
        static bool paused;
        public static bool pause { get => paused; set => paused = value; }
    }

    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    public sealed class Animator : Behaviour
    {
        Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<AvatarIKGoal, (float pw, float rw, Vector3 p, Quaternion r)> goals = new Dictionary<AvatarIKGoal, (float, float, Vector3, Quaternion)>();

        internal override void OnCopied()
        {
            layerWeights = new Dictionary<int, float>(layerWeights);
            floats = new Dictionary<string, float>(floats);
            goals = new Dictionary<AvatarIKGoal, (float, float, Vector3, Quaternion)>(goals);
        }

        public void SetLayerWeight(int layer, float weight) => layerWeights[layer] = weight;
        public float GetLayerWeight(int layer) => layerWeights.TryGetValue(layer, out float w) ? w : layer == 0 ? 1 : 0;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;

        (float pw, float rw, Vector3 p, Quaternion r) Goal(AvatarIKGoal g) =>
            goals.TryGetValue(g, out var v) ? v : (0, 0, Vector3.zero, Quaternion.identity);
        public void SetIKPositionWeight(AvatarIKGoal g, float w) { var v = Goal(g); v.pw = w; goals[g] = v; }
        public void SetIKRotationWeight(AvatarIKGoal g, float w) { var v = Goal(g); v.rw = w; goals[g] = v; }
        public void SetIKPosition(AvatarIKGoal g, Vector3 p) { var v = Goal(g); v.p = p; goals[g] = v; }
        public void SetIKRotation(AvatarIKGoal g, Quaternion r) { var v = Goal(g); v.r = r; goals[g] = v; }
        public float GetIKPositionWeight(AvatarIKGoal g) => Goal(g).pw;
        public float GetIKRotationWeight(AvatarIKGoal g) => Goal(g).rw;
        public Vector3 GetIKPosition(AvatarIKGoal g) => Goal(g).p;
    }

    public sealed class AnimationState
    {
        public float speed { get; set; } = 1f;
    }

    public sealed class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        internal override void OnCopied() => states = states.ToDictionary(p => p.Key, p => new AnimationState { speed = p.Value.speed });
        /// <summary>
        /// An unknown name gets a new state with speed 1 in this stub, unlike Unity, which gives
        /// null for a name with no clip.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
    }

    public sealed class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }

    public sealed class MeshRenderer : Renderer { }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIElement : Behaviour
    {
        public bool HitTest(Vector3 screenPosition) => HitTest(screenPosition, null);
        public virtual bool HitTest(Vector3 screenPosition, Camera camera) => false;
    }

    public sealed class GUITexture : GUIElement
    {
        public Rect pixelInset { get; set; }
        public override bool HitTest(Vector3 screenPosition, Camera camera) => pixelInset.Contains(screenPosition);
    }
}
