///
/// GoToLineErrorLineManager.cs
/// Manages any errors or warnings with the "goto line" number from the input box.
///
/*
<map>
<node> Description
<node> Manages the sanitation of input data given then appropriately display the necessary
<node>  warning or error and be able to inform the program in charge of such commands to make way
<node>  to make the system a little more rigidly established
<end>
<node> Begin Start()
<node>     Called when it starts or is initialized.
<node>     Instantiate the goToLineInputField instance.
<node>     Instantiate the errorLineInputField instance.
<node>     Add the callback function "OnInputValueChanged" to the listener of InputValueChanged.
<node>     Instantiate the Methods instance.
<end>
<node> Begin NotifyNewGoToLineClick()
<node>     Basically, checks for alerts and the specified errors.
<node>     If the error input field is empty, then return true signifying the user can click and do whatever.
<node>     Else, return false signifying an error will persist and thats not good.
<end>
<node> Begin OnInputValueChanged()
<node>     This gets called everytime the input box changes something, this checks for alerts there.
<end>
<node> Begin CheckForErrors()
<node>     If the text in the error input field is not empty
<node>     Then display the error (Which can then be seen in the error field).
<end>
<node> Begin CheckForAlerts()
<node>     This does not actually "check" for the alerts, this function just takes input and displays whether the value
<node>      is incorrect based on the text in whatever is in the input box. Nothing major.
<end>
<end>
*/
using UnityEngine;
using TMPro;

/// <summary>
/// Validates the go-to-line field and writes any warning into the error field. An empty error field
/// is the signal that a jump may proceed.
/// </summary>
public class GoToLineErrorLineManager : MonoBehaviour
{
    TMP_InputField errorLineInputField;
    TMP_InputField goToLineInputField;
    int currentGoToLineNumber;
    Utilities.Methods Methods;

    void Start()
    {
        // Get both line numbers
        this.goToLineInputField = GameObject.FindWithTag("Go To Line InputField").GetComponent<TMP_InputField>();
        this.errorLineInputField = GameObject.FindWithTag("Error Line InputField").GetComponent<TMP_InputField>();

        // Listen to a respective function
        this.goToLineInputField.onValueChanged.AddListener(OnInputValueChanged);

        // Get an instance of the methods
        this.Methods = GameObject.FindGameObjectWithTag("GUI").GetComponent<Utilities.Methods>();

        // Validates once at startup, so the error field reflects the initial text before any edit.
        this.CheckForAlerts();
    }

    /// <summary>
    /// Returns true only when validation leaves the error field empty. CheckForAlerts must run
    /// before CheckForErrors, because CheckForErrors only rewrites a message that is already there.
    /// </summary>
    public bool NotifyNewGoToLineClick()
    {
        this.CheckForAlerts();
        this.CheckForErrors();

        return this.errorLineInputField.text == "";
    }

    void OnInputValueChanged(string str)
    {
        this.CheckForAlerts();
    }

    private void CheckForErrors()
    {
        if (this.errorLineInputField.text != "")
        {
            this.errorLineInputField.text = Utilities.Constants.GoToLineErrorStringPart1 +
                this.goToLineInputField.text + Utilities.Constants.GoToLineErrorStringPart2;
        }
    }
    private void CheckForAlerts()
    {
        // "0" and a lone "-" are caught before parsing; int.Parse would throw on "-", and 0 is
        // always rejected.
        if (this.goToLineInputField.text == "0" || this.goToLineInputField.text == "-")
        {
            this.errorLineInputField.text = Utilities.Constants.GoToLineWarningStringPart1 + this.goToLineInputField.text + Utilities.Constants.GoToLineWarningStringPart2;
        }
        else
        {
            // Empty text counts as 0, which passes the range check and clears the error. The
            // callers' own empty checks are what stop the jump.
            this.currentGoToLineNumber = this.goToLineInputField.text == "" ? 0 : int.Parse(this.goToLineInputField.text); // if the input box is empty string, then 0, else parse int

            // Typed values from 1 to the current line count pass. For example, with 20 lines, 20
            // passes and 21 gets the warning.
            if (this.currentGoToLineNumber > this.Methods.GetCurrentLineCount() || this.currentGoToLineNumber < 0)
            {
                this.errorLineInputField.text = $"{Utilities.Constants.GoToLineWarningStringPart1}{this.currentGoToLineNumber}{Utilities.Constants.GoToLineWarningStringPart2}";
            }
            else
            {
                this.errorLineInputField.text = "";
            }
        }
    }
}
