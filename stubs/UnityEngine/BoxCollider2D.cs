// Stand-in for Unity's BoxCollider2D: a trigger rectangle of the given size, scaled with its object.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        public override Bounds bounds
        {
            get { return new Bounds(transform.TransformPoint(offset), Vector3.Scale(size, transform.lossyScale)); }
        }
    }
}
