// Stand-in for Unity's ParticleSystem: counts the particles it is asked to emit; draws nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public int particleCount;
        public bool isStopped;

        public void Emit(int count)
        {
            particleCount += count;
            isStopped = false;
        }

        public void Stop()
        {
            isStopped = true;
        }
    }
}
