// Stand-in for Unity's ParticleSystem (the host, not rebuilt): it draws nothing and keeps what the game sets.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool mPlaying;
        private float mStartTime;

        public bool loop { get; set; }
        public float startSize { get; set; }
        public float startSpeed { get; set; }
        public float startRotation { get; set; }
        public float duration { get; set; }

        /// <summary>
        /// Played and, unless it loops, not yet past its duration.
        /// </summary>
        public bool isPlaying
        {
            get { return mPlaying && (loop || Time.time < mStartTime + duration); }
        }

        public void Play()
        {
            mPlaying = true;
            mStartTime = Time.time;
        }

        /// <summary>
        /// Fast-forwards the system, then pauses it.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart)
        {
            mPlaying = false;
        }
    }
}
