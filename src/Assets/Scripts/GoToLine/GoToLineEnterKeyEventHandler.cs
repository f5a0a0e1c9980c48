///
/// GoToLineEnterKeyEventHandler.cs
/// Execute at least one Go To Line command when the input box is selected and the enter key is pressed.
///
/*
<map>
<node> Description
<node> A convenience function established for the sake of the aid of the user.
<end>
<node> Begin OnSelectGoToLineTextField()
<node>     This executes when the GoToLine input field is selected.
<node>     Set the currentlySelected bit to true.
<end>
<node> Begin OnDeselectGoToLineTextField()
<node>     This executes when the GoToLine input field is unselected.
<node>     Set the currentlySelected bit to false.
<end>
<node> Begin Start()
<node>     Gets the Methods instance.
<node>     Add listeners to both select and deselect to execute respective functions as described above.
<node>     Get the HighlightScrollSyncFixer instance.
<end>
<node> Begin CheckForEnter()
<node>     If the go to line error manager reports no error or warning
<node>     And the goToLine embedded text (like "0" or whatever) is not empty
<node>         To maintain sanity and safety.
<node>     Then set the current line number to whatever is stored (in the form of string) in goToLineInputField (like "0" or whatever).
<node>     Update the highlight-scroll sync so the highlight will appear in a non-wonky manner.
<end>
<node> Begin Update()
<node>     If currentlySelected is true.
<node>         Then if the enter key is pressed.
<node>             Then check whether or not the inputted value is valid on the go to line feature.
<end>
*/
using UnityEngine;
using TMPro;

/// <summary>
/// Lets Enter, from either the keypad or the main keyboard, trigger the same jump as
/// GoToLineButtonHandler while the go-to-line field has focus.
/// </summary>
public class GoToLineEnterKeyEventHandler : MonoBehaviour
{
    /// <summary>
    /// Unlike GoToLineButtonHandler, these two are assigned in the inspector rather than looked up
    /// by tag.
    /// </summary>
    public GoToLineErrorLineManager GoToLineErrorLineManager;
    public TMP_InputField GoToLineInputField;

    bool currentlySelected = false;

    Utilities.Methods Methods;
    HighlightScrollSyncFixer HighlightScrollSyncFixer;

    void OnSelectGoToLineTextField(string str)
    {
        // Tracked through select and deselect events, so Update ignores Enter presses made while
        // another field has focus.
        this.currentlySelected = true;

    }

    void OnDeselectGoToLineTextField(string str)
    {
        this.currentlySelected = false;
    }

    void Start()
    {
        this.Methods = GameObject.FindGameObjectWithTag("GUI").GetComponent<Utilities.Methods>();
        this.GoToLineInputField.onSelect.AddListener(this.OnSelectGoToLineTextField);
        this.GoToLineInputField.onDeselect.AddListener(this.OnDeselectGoToLineTextField);
        this.HighlightScrollSyncFixer = GameObject.FindGameObjectWithTag("Code InputField").GetComponent<HighlightScrollSyncFixer>();
    }

    void CheckForEnter()
    {
        // Same guard as the button: validation first, and the empty check keeps int.Parse off an
        // empty string.
        if (this.GoToLineErrorLineManager.NotifyNewGoToLineClick() && this.GoToLineInputField.text != "")
        {
            this.Methods.SetCurrentLinearlyHighlightedNumber(int.Parse(this.GoToLineInputField.text));
            this.HighlightScrollSyncFixer.FixHighlightScrollSync();
        }
    }

    private void Update()
    {
        if (this.currentlySelected)
        {
            // GetKeyDown fires once per press, so holding Enter jumps only once.
            if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
            {
                this.CheckForEnter();
            }
        }
    }
}
