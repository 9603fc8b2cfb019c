// Stand-in for Unity UI's Image: holds the sprite it would draw.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
    }
}
