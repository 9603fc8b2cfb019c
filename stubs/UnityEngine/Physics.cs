// Stand-in for Unity's Physics: a ray along the camera's view hits the nearest active box collider.
namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>
        /// Only rays along +z, the way a 2D camera casts them, are handled.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (Collider c in Engine.ActiveComponents<Collider>())
            {
                Bounds b = c.bounds;
                if (ray.origin.x < b.min.x || ray.origin.x > b.max.x || ray.origin.y < b.min.y || ray.origin.y > b.max.y)
                {
                    continue;
                }
                float distance = System.Math.Max(0, b.min.z - ray.origin.z);
                if (b.max.z >= ray.origin.z && distance <= maxDistance && distance < best)
                {
                    best = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
