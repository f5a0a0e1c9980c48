///
/// UnconditionalTextCloner.cs
/// Clones the text of one input field unconditionally.
///
/*
<map>
<node> Description
<node> This is a cloner, without any "smarts", just a cloner. For input fields, not highlights.
<end>
<node> Begin Start()
<node>     When the primary input field has its value changed
<node>         Execute the OnInputValueChanged function which sets the cloned text with the same text as the primary.
<end>
<node> Begin OnInputValueChanged()
<node>     Sets the cloned one's text with the text of the primary field.
<end>
*/
using UnityEngine;
using TMPro;

/// <summary>
/// Mirrors every text change of the source field into the synced field verbatim. Anything typed
/// into the synced field is overwritten on the next source change.
/// </summary>
public class UnconditionalTextCloner : MonoBehaviour
{
    public TMP_InputField InputFieldToSync; // the line numbers
    public TMP_InputField InputFieldSource; // the text area

    void Start()
    {
        this.InputFieldSource.onValueChanged.AddListener(OnInputValueChanged);
    }

    void OnInputValueChanged(string str)
    {
        this.InputFieldToSync.text = str;
    }
}
