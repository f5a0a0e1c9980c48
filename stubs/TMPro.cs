// Stand-in for TextMeshPro's input field: its text (raising onValueChanged on a change, as TextMeshPro does),
// its focus events, its caret and the position of its text.
using UnityEngine;
using UnityEngine.Events;

namespace TMPro
{
    public class TMP_Text
    {
        public RectTransform rectTransform { get; } = new RectTransform();
    }

    public class TMP_InputField : MonoBehaviour
    {
        string m_Text = "";

        public UnityEvent<string> onValueChanged { get; } = new UnityEvent<string>();
        public UnityEvent<string> onSelect { get; } = new UnityEvent<string>();
        public UnityEvent<string> onDeselect { get; } = new UnityEvent<string>();
        public TMP_Text textComponent { get; } = new TMP_Text();
        public int caretPosition { get; set; }

        public string text
        {
            get => this.m_Text;
            set
            {
                if (value == this.m_Text) return;
                this.m_Text = value;
                if (this.caretPosition > value.Length) this.caretPosition = value.Length;
                this.onValueChanged.Invoke(value);
            }
        }
    }
}
