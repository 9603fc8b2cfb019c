// Stand-in for Unity's 3D Collider.
namespace UnityEngine
{
    public class Collider : Component
    {
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }
}
