// Stand-in for Unity's Bounds: an axis-aligned box.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 min;
        public Vector3 max;

        public Bounds(Vector3 center, Vector3 size)
        {
            Vector3 half = new Vector3(System.Math.Abs(size.x), System.Math.Abs(size.y), System.Math.Abs(size.z)) * 0.5f;
            min = center - half;
            max = center + half;
        }

        /// <summary>
        /// Boxes that only touch do not intersect here; Unity's Intersects counts them.
        /// </summary>
        public bool Intersects(Bounds o, bool withDepth)
        {
            return min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y
                && (!withDepth || (min.z < o.max.z && o.min.z < max.z));
        }

        public bool Contains2D(Vector3 p)
        {
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
        }
    }
}
