// Stand-in for Unity's Screen: 1280x720 pixels unless the host sets other values.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }
}
