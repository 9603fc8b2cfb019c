// Stand-in for Unity's 2D Collider.
namespace UnityEngine
{
    public class Collider2D : Component
    {
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }
}
