// Stand-in for Unity's AudioClip: a named blank placeholder sound of a given length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }
}
