///
/// TextAreaScrollSyncer.cs
/// Manages the syncing of two input fields together.
///
/*
<map>
<node> Description
<node> Syncs two input fields together. The workhorse of some hacky scripts, this just works.
<node> This acts like a cloner, no changes on the text will be made on the clone,
       - unlike the other methods (but they're clone as well).
<end>
<node> Begin SyncWithLineNumber()
<node>     Sets the position to where the primary input field is.
<end>
*/
using UnityEngine;
using TMPro;

/// <summary>
/// Copies only the vertical anchored position of the source text onto the synced text every frame,
/// so the line numbers scroll with the code; the synced text keeps its own x.
/// </summary>
public class TextAreaScrollSyncer : MonoBehaviour
{
    public TMP_InputField InputFieldToSync; // the line numbers
    public TMP_InputField InputFieldSource; // the text area

    void Start()
    {
    }

    private void Update()
    {
        this.SyncWithLineNumber();
    }

    private void SyncWithLineNumber()
    {
        this.InputFieldToSync.textComponent.rectTransform.anchoredPosition = new Vector2(this.InputFieldToSync.textComponent.rectTransform.anchoredPosition.x, this.InputFieldSource.textComponent.rectTransform.anchoredPosition.y);
    }
}
