// Stand-in for Unity's Rigidbody: gravity pulls its object down.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;
    }
}
