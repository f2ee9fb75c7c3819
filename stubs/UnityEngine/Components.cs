// Stand-in for the Unity engine, not Unity itself: the engine's components that the scripts use.
// Nothing is drawn or played: the animator's state is the one the host plays, sounds are printed,
// and the camera's rays meet box colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { return colors.TryGetValue(name, out Color c) ? c : new Color(0, 0, 0, 0); }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { Host.say("sound: " + clip?.name + " (" + gameObject.name + ")"); }
        /// <summary>
        /// Stop does nothing here, unlike Unity, which stops the source.
        /// </summary>
        public void Stop() { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { Host.say("sound: " + clip?.name + " (" + gameObject.name + ")"); }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        [NonSerialized] internal string state = "";
        public float speed = 1;
        public RuntimeAnimatorController runtimeAnimatorController = new RuntimeAnimatorController();

        // The controller asset is art: the host plays the states.
        public void Play(string stateName) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0; }
    }

    public class AnimationState
    {
        public float length, speed = 1;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        public void AddClip(AnimationClip clip, string newName) { clips[newName] = new AnimationState { length = clip.length }; }
        public AnimationState this[string name] { get { return clips[name]; } }
        /// <summary>
        /// CrossFade and Stop do nothing here, unlike Unity, where they blend to a clip or stop
        /// playing.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { }
        public void Stop() { }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        // Boxes are taken as axis-aligned around their object's position.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            // A ray starting inside a box hits it at distance 0 here, unlike Unity, which does not
            // report colliders that contain the ray's origin.
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (BoxCollider box in Host.scene_objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()))
            {
                Vector3 min = box.transform.position + box.center - box.size / 2, max = min + box.size;
                float near = 0, far = float.MaxValue;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) near = float.MaxValue; continue; }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hitInfo.distance)
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = box };
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get { return Host.scene_objects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        // Screen points count from the bottom left, as in Unity.
        public Ray ScreenPointToRay(Vector3 position)
        {
            // The ray starts at the camera's position, not on the near clip plane as in Unity.
            float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
            Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * h * Screen.width / Screen.height, (position.y / Screen.height * 2 - 1) * h, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
