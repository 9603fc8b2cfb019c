// Stand-in for Unity's WaitForSeconds: a coroutine yielding it resumes that many seconds later.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
