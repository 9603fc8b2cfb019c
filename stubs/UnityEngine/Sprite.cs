// Stand-in for Unity's Sprite: a named blank placeholder image.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
