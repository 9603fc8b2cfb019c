// Stand-in for Unity's Material: a colour and named float properties of a shader.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        internal Dictionary<string, float> floats = new Dictionary<string, float>();

        /// <summary>
        /// Unity has no Material constructor without a shader or source material; this one gives a
        /// material named Default.
        /// </summary>
        public Material()
        {
            name = "Default";
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetFloat(string propertyName, float value)
        {
            floats[propertyName] = value;
        }

        public float GetFloat(string propertyName)
        {
            float value;
            return floats.TryGetValue(propertyName, out value) ? value : 0;
        }
    }
}
