// Stand-in for Unity's audio and animation components: they keep state only (no device or renderer here).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        double mStart;
        bool mPlaying;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;

        public bool isPlaying
        {
            get { return mPlaying && (loop || Time.sTime < mStart + clip.length); }
        }

        public void Play()
        {
            mStart = Time.sTime;
            mPlaying = true;
        }

        public void Stop()
        {
            mPlaying = false;
        }
    }

    /// <summary>
    /// These methods do nothing here, so the Animator's state never changes and no state-machine
    /// callbacks run, unlike Unity's Animator.
    /// </summary>
    public class Animator : Behaviour
    {
        public void CrossFade(string stateName, float normalizedTransitionDuration)
        {
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
        }

        public void SetInteger(string name, int value)
        {
        }
    }

    public class SpriteRenderer : Component
    {
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
        }
    }
}
