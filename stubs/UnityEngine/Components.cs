// Stand-in for the Unity engine: the built-in components the scripts use. No art, sound or physics
// is played; each records what was asked of it.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Clips the scene did not give are blank placeholders of 1 second.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public string playing { get; private set; }

        public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();

        public void Play(string animation) => playing = animation;
    }

    public class AnimationState
    {
        public float length = 1, speed = 1;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
    }

    public struct AnimatorStateInfo
    {
        public float length => 1;
    }

    public class AudioSource : Behaviour
    {
        public int plays;
        /// <summary>The clip's length in seconds; no sound is made.</summary>
        public float length = 1;
        float end = float.NegativeInfinity;

        public bool isPlaying => Time.time < end;

        public void Play() { plays++; end = Time.time + length; }
    }

    public class CharacterController : Component
    {
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public class Rigidbody : Component { }

    public class Collider : Component { }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        /// <summary>True when the screen point lies in pixelInset placed at transform.position times the screen size.</summary>
        public bool HitTest(Vector3 screenPosition)
        {
            float left = transform.position.x * Screen.width + pixelInset.x, bottom = transform.position.y * Screen.height + pixelInset.y;
            return screenPosition.x >= left && screenPosition.x <= left + pixelInset.width
                && screenPosition.y >= bottom && screenPosition.y <= bottom + pixelInset.height;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }
}
