// Stand-in for Unity's Renderer: draws nothing; material is this renderer's own copy of the shared one.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material sharedMaterial = new Material();
        Material ownMaterial;

        public Material material
        {
            get
            {
                if (ownMaterial == null)
                {
                    ownMaterial = new Material(sharedMaterial);
                }
                return ownMaterial;
            }
        }

        internal Material shownMaterial
        {
            get { return ownMaterial ?? sharedMaterial; }
        }

        internal override void OnCloned()
        {
            if (ownMaterial != null)
            {
                ownMaterial = new Material(ownMaterial);
            }
        }
    }
}
