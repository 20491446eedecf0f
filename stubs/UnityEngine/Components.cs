// Stand-in for the Unity engine (built-in components that hold data): a plain replacement that
// runs the game here; nothing is drawn or heard.
namespace UnityEngine
{
    /// <summary>
    /// Plays its clip: while playing, time advances each frame and each event of the clip is sent
    /// with SendMessage once its time has passed; the clip stops after its last event.
    /// </summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        private float _time;
        private int _next;
        private bool _playing;

        public bool Play() => _playing = true;

        public void Rewind()
        {
            _time = 0f;
            _next = 0;
        }

        /// <summary>
        /// Applies the pose at the current time; a clip of events only has none.
        /// </summary>
        public void Sample()
        {
        }

        public void Stop()
        {
            _playing = false;
            Rewind();
        }

        internal void Advance(float deltaTime)
        {
            if (!_playing)
                return;
            _time += deltaTime;
            while (_playing && _next < clip.events.Length && clip.events[_next].time <= _time)
            {
                var animationEvent = clip.events[_next++];
                gameObject.SendMessage(animationEvent.functionName, animationEvent.intParameter);
            }
            if (_playing && _next == clip.events.Length)
                Stop();
        }
    }

    public class AnimationClip : Object
    {
        public AnimationEvent[] events;
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
    }

    /// <summary>
    /// Has no state machine here, so a trigger drives nothing.
    /// </summary>
    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
        }
    }

    public class ParticleSystem : Component
    {
        public float startSpeed;
        public Color startColor;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Camera : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
    }
}
