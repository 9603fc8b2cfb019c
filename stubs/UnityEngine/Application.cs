// Stand-in for Unity's Application: scenes load by name at the next frame.
namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = 60;

        public static string loadedLevelName
        {
            get { return Engine.sceneName; }
        }

        public static void LoadLevelAsync(string name)
        {
            Engine.pendingScene = name;
        }
    }
}
