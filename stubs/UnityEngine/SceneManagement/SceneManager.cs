// Stand-in for Unity's SceneManagement namespace, which RPlayer names; the game calls none of it.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
