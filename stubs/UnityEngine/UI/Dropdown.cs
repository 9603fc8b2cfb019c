// Stand-in for Unity UI's Dropdown: a list of options, the chosen one shown in captionText.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        public class DropdownEvent
        {
            readonly List<System.Action<int>> listeners = new List<System.Action<int>>();

            public void AddListener(System.Action<int> call)
            {
                listeners.Add(call);
            }

            public void Invoke(int value)
            {
                foreach (System.Action<int> call in listeners.ToArray())
                {
                    call(value);
                }
            }
        }

        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        public DropdownEvent onValueChanged = new DropdownEvent();
        int chosen;

        /// <summary>
        /// Choosing another option shows it in the caption and tells the listeners.
        /// </summary>
        public int value
        {
            get { return chosen; }
            set
            {
                if (value == chosen || value < 0 || value >= options.Count)
                {
                    return;
                }
                chosen = value;
                captionText.text = options[value].text;
                onValueChanged.Invoke(value);
            }
        }
    }
}
