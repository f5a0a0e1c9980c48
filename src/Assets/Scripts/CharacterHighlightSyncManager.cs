///
/// CharacterHighlightSyncManager.cs
/// Manages the syncing for the character highlight by either successful program completion
/// or by showing the error character line number, respectively.
///
/*
<map>
<node> Description
<node> This script (sadly) just contains the move to generate the lines and highlight them accordingly.
<node> If it were used to the likes of "CalculateErrorAndGenerateHighlights()" or something
before actually putting them in the highlight,
it now sorta tangled but it's only two scripts affected :) not so major enough to
rewrite it all OR maybe if i had the time, i would have.
<node> Begin Start()
<node>     Sets the HighlightColor to the specified color based on the name of the game object.
<node>     When the source code's input field (the one you see normally in the gui) is sorta "invoked",
       - then call OnInputValueChanged() with the intention of checking out for any needs to highlight to 
       - manifest new things that have happened.
<node>     Instantiates the Methods instance.
<end>
<node> Begin OnInputValueChanged()
<node>     Generates the highlighted based on the line number that signifies an error.
<end>
<node> Begin HighlightErrorLine()
<node>     Highlights the error based on the specified errors.
<end>
<node> Begin Update()
<node>     Executes constantly so as to update the highlights to manifest their intent in the
       - highlight switching between error and successful program completion.
<node>     If the previous line differs from the character highlighted line number
<node>     then store it and regenerate the highlight from the source text.
<end>
*/
using UnityEngine;
using TMPro;

/// <summary>
/// Keeps a highlight overlay field in step with the source field. Its text is rebuilt when the
/// source text changes or when the character-highlighted line number held by Methods changes.
/// </summary>
public class CharacterHighlightSyncManager : MonoBehaviour
{
    public TMP_InputField InputFieldToSync;
    public TMP_InputField InputFieldSource;
    string HighlightColor; // highlight color (gets overwritten depending on errors)
    /// <summary>
    /// Starts at 0, so a nonzero highlighted line at startup triggers one rebuild on the first
    /// frame.
    /// </summary>
    int previousLineHighlighted = 0;
    Utilities.Methods Methods;

    void Start()
    {
        // Only an object named exactly "Number Field Highlight" gets the line-number color; every
        // other name gets the code-text color.
        this.HighlightColor = this.gameObject.name == "Number Field Highlight" ? Utilities.Constants.LineNumberNormalHighlightColor : Utilities.Constants.CodeTextNormalHighlightColor;
        this.InputFieldSource.onValueChanged.AddListener(this.OnInputValueChanged); // Respond to text change
        this.Methods = GameObject.FindGameObjectWithTag("GUI").GetComponent<Utilities.Methods>();
    }

    void OnInputValueChanged(string str)
    {
        // The whole overlay is regenerated from the new source text, so its lines always match the
        // source layout.
        this.InputFieldToSync.text = this.Methods.GenerateHighlightedBasedOnSetLineNumber(str, this.HighlightColor);
    }

    public void HighlightErrorLine(int LineNumber)
    {
        this.Methods.SetCharHighlightedLineNumber(LineNumber);
    }

    void Update()
    {
        // Polled each frame; the overlay is rebuilt only when the number differs from the one last
        // seen, so an unchanged number costs one comparison.
        if (this.previousLineHighlighted != this.Methods.GetCharacterHighlightedLineNumber())
        {
            this.previousLineHighlighted = this.Methods.GetCharacterHighlightedLineNumber();
            this.InputFieldToSync.text = this.Methods.GenerateHighlightedBasedOnSetLineNumber(this.InputFieldSource.text, this.HighlightColor);
        }
    }

}
