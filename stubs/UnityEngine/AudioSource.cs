// Stand-in for Unity's AudioSource: "plays" a clip for the clip's length while enabled; no sound is output.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        double playEnd = -1;

        public bool isPlaying
        {
            get { return enabled && clip != null && playEnd >= 0 && (loop || Engine.now < playEnd); }
        }

        public void Play()
        {
            Play(0);
        }

        /// <summary>
        /// The delay is in samples at 44100 Hz. A disabled source does not play, as in Unity.
        /// </summary>
        public void Play(ulong delay)
        {
            if (!enabled || clip == null)
            {
                return;
            }
            playEnd = Engine.now + delay / 44100.0 + clip.length;
        }

        public void Stop()
        {
            playEnd = -1;
        }
    }
}
