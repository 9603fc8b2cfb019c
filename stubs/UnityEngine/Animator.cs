// Stand-in for Unity's Animator: keeps its integer parameters; animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            // Any name is stored; Unity ignores parameters its controller lacks.
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            return integers.TryGetValue(name, out value) ? value : 0;
        }

        internal override void OnCloned()
        {
            base.OnCloned();
            integers = new Dictionary<string, int>(integers);
        }
    }
}
