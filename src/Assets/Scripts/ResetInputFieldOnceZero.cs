/*
 * Each frame, puts the code area's text back at the anchored position it had in Start whenever the
 * scrollbar's handle fills its whole track, which is when its size is exactly 1.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ResetInputFieldOnceZero : MonoBehaviour
{
    public TMP_InputField lineNumberInputField;
    public TMP_InputField codeAreaInputField;
    public Scrollbar scrollbar;
    private Vector2 initialAnchoredPosition;

    private void Start()
    {
        initialAnchoredPosition = codeAreaInputField.textComponent.rectTransform.anchoredPosition;
    }

    private void Update()
    {
        SyncWithLineNumber();
    }

    private void SyncWithLineNumber()
    {
        // An exact float match is needed, so a size of 0.999 leaves the text where it is.
        if (scrollbar.size == 1.0f)
        {
            codeAreaInputField.textComponent.rectTransform.anchoredPosition = initialAnchoredPosition;
        }
    }
}
