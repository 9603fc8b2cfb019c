// Stand-in for Unity's TextMesh: holds the text it would draw.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
    }
}
