// Stand-in for Unity UI's RawImage: a blank placeholder picture.
namespace UnityEngine.UI
{
    public class RawImage : Behaviour
    {
    }
}
