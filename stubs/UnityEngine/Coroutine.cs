// Stand-in for Unity's Coroutine handle that StartCoroutine returns.
namespace UnityEngine
{
    public class Coroutine
    {
    }
}
