// Stand-in for Unity's Rigidbody2D: gravity pulls its object down.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public Vector2 velocity;
    }
}
