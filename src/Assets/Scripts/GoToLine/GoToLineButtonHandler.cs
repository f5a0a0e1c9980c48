///
/// GoToLineButtonHandler.cs
/// Executes at least one go to line command only when clicked.
///
/*
<map>
<node> Description
<node> Self-explanatory, just handles the button when it is clicked
<node>     to execute a highlight call to any line number in the code area.
<end>
<node> Begin Execute()
<node>     If the go to line error manager reports no error or warning
<node>         And the text in the GoToLine input field is not empty
<node>             Then set the current linearly highlighted line to whatever text is stored inside.
<node>             Update the highlight-scroll sync so the highlight will appear in a non-wonky manner.
<end>
<node> Begin Start()
<node>     Gets the GoToLineInputField.
<node>     Get the error bits by getting an instance of the error line manager.
<node>     Get an instance of the Methods.
<node>     Gets the HighlightScrollSyncFixer instance.
<end>
*/
using UnityEngine;
using TMPro;

/// <summary>
/// Jumps the linear highlight to the line typed in the go-to-line field when the button is clicked.
/// </summary>
public class GoToLineButtonHandler : MonoBehaviour, IButtonHandler
{
    GoToLineErrorLineManager GoToLineErrorLineManager;
    TMP_InputField goToLineInputField;
    Utilities.Methods Methods;
    HighlightScrollSyncFixer HighlightScrollSyncFixer;

    public void Execute()
    {
        // Validation runs first and updates the error field. The empty check is what keeps
        // int.Parse from receiving an empty string, because validation treats empty text as no
        // error.
        if (this.GoToLineErrorLineManager.NotifyNewGoToLineClick() && this.goToLineInputField.text != "")
        {
            this.Methods.SetCurrentLinearlyHighlightedNumber(int.Parse(this.goToLineInputField.text));
            // Runs after the line is set, since the scroll sync reads the current linearly
            // highlighted line.
            this.HighlightScrollSyncFixer.FixHighlightScrollSync();
        }
    }

    void Start()
    {
        this.goToLineInputField = GameObject.FindWithTag("Go To Line InputField").GetComponent<TMP_InputField>();
        // The validator is found on the object tagged as the error field, so that component must
        // live there.
        this.GoToLineErrorLineManager = GameObject.FindWithTag("Error Line InputField").GetComponent<GoToLineErrorLineManager>();
        this.Methods = GameObject.FindGameObjectWithTag("GUI").GetComponent<Utilities.Methods>();
        this.HighlightScrollSyncFixer = GameObject.FindGameObjectWithTag("Code InputField").GetComponent<HighlightScrollSyncFixer>();
    }

}
