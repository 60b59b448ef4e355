// Stands in for TextMesh Pro's input field, so that InputCheck runs without Unity. Like the real
// one, setting text to a new value invokes onValueChanged with it.
using UnityEngine.Events;

namespace TMPro
{
    public class TMP_InputField
    {
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
        private string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set
            {
                if (value == m_Text) return;
                m_Text = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
