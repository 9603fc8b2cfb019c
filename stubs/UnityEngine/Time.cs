// Stand-in for Unity's Time: the frame loop's fixed step and its clock.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return Engine.FrameTime; }
        }

        public static float time
        {
            get { return (float)Engine.now; }
        }
    }
}
