///
/// NotificationManager.cs
/// Manages the notification area's text. Its duties include generating the notification-
/// related text to be displayed.
///
/*
<map>
<node> Description
<node> This script is responsible for displaying the text pertaining to any error that may occur as the author is typing.
<node> This script triggers based on a very established sequence, fix/sanitize the needings of the triggers and it'll run smoothly.
<end>
<node> Begin DetectCharLimitError()
<node>     If (a newline is hit)
<node>         If (error type is there) Then break out of the loop.
<node>         Reset the count of characters (resulting in 0) and increment the line count.
<node>     Else
<node>         Increment character count.
<node>     If the character count has hit the character limit
<node>         Then set the error type flag to HasError
<node>         Set the line number beneath the error to be stored in the second index into the array.
<node>     If there is an error
<node>         Set last character count value at the 3rd index for error display
<node>     Return the array containing the values necessary to form the proper notification and appearance
       - for the error display.
<end>
<node> Begin OnInputValueChanged()
<node>     This function is called as soon as the code input field is called.
<node>     This function performs character count to check the limits syntax-wise.
<end>
<node> Begin PerformCharacterCountCheck()
<node>     Gets an array holding the values necessary for displaying.
       - Basically, the character limit error detection is bundled with the displays itself producing a couple logic duplication,
       - but worth it by sacrificing some requirements of the single responsibility principle.
<node>     If the error flag is there,
<node>         Then Set the text to one that says "Char limit error" while using the various flags stored in the array's information.
<node>         Hightlight the line number of the error.
<node>     Else
<node>         Then set the text to "Char limit" and display the normal result.
<node>         Reset the hightlight because no errors.
<end>
<node> Begin Update()
<node>     Executes constantly, simulates like a callback.
<node>     This is essential so that the checking of letters is "constant".
<node>     If caret position changed,
<node>         Then set the previous caret position to current code input field's caret (text) position.
<node>         Perform character count checks by using something like a callback.
<end>
*/
using TMPro;
using UnityEngine;

/// <summary>
/// Writes the notification line: either the first over-limit line and its length, or the caret's
/// line and its count. It also sets or clears the character-highlighted line to match.
/// </summary>
public class NotificationManager : MonoBehaviour
{
    public TMP_InputField notificationInputField;
    public TMP_InputField codeInputField;
    /// <summary>
    /// Stored in slot 0 of the result array; any other value there means no error.
    /// </summary>
    static readonly int HasError = 0x1;
    int tempCharCount;
    int tempLineCount;
    int previousCaretPosition;
    int[] tempArr;
    Utilities.Methods Methods;

    void Start()
    {
        this.Methods = GameObject.FindGameObjectWithTag("GUI").GetComponent<Utilities.Methods>();
        this.codeInputField.onValueChanged.AddListener(OnInputValueChanged); // Respond to text change
        this.previousCaretPosition = this.codeInputField.caretPosition;
    }

    /// <summary>
    /// Returns [flag, 1-based number of the first line over the limit, that line's character
    /// count]; slots 1 and 2 stay 0 when there is no error.
    /// </summary>
    int[] DetectCharLimitError(string str)
    {
        int[] tempArr;

        this.tempLineCount = this.tempCharCount = 0;
        tempArr = new int[3];

        foreach (char c in str)
        {
            // Check for newline
            if (c == '\n')
            {
                // Stops at the newline that ends the first over-limit line, so later lines cannot
                // replace the reported line and the count is that line's full length. For example,
                // a limit of 40 and a 45-character second line give [1, 2, 45].
                if (tempArr[0] == NotificationManager.HasError)
                {
                    break;
                }
                this.tempCharCount = 0;
                this.tempLineCount++;
            }
            else
            {
                // Every character past the limit rewrites slots 0 and 1 with the same values. The
                // + 1 is needed because tempLineCount counts newlines from 0.
                if (++this.tempCharCount > Utilities.Constants.CodesAreaCharLimit)
                {
                    tempArr[0] = NotificationManager.HasError; // Error achievement unlocked!
                    tempArr[1] = this.tempLineCount + 1; // Line number under error
                }
            }
        }

        // Set after the loop, which also covers an over-limit last line with no trailing newline.
        if (tempArr[0] == NotificationManager.HasError)
        {
            tempArr[2] = this.tempCharCount;
        }

        return tempArr;
    }

    void OnInputValueChanged(string str)
    {
        this.PerformCharacterCountCheck(str);
    }

    void PerformCharacterCountCheck(string str)
    {
        // The field is reused below for the caret array, so its layout depends on which branch
        // ran.
        this.tempArr = this.DetectCharLimitError(str);

        if (this.tempArr[0] == NotificationManager.HasError)
        {
            this.notificationInputField.text = string.Format("<color={0}>[</color><u>line {1}</u><color={2}>]</color>: " +
                "<color={3}>Char limit error! </color>(<color={4}>{5}</color>/<color={6}>{7}</color>)",
                Utilities.Constants.SystemBracketColor, this.tempArr[1], Utilities.Constants.SystemBracketColor,
                Utilities.Constants.ErrorNotificationColor, Utilities.Constants.ErrorColor, this.tempArr[2],
                Utilities.Constants.CorrectColor, Utilities.Constants.CodesAreaCharLimit);
            this.Methods.SetCharHighlightedLineNumber(this.tempArr[1]); // Highlighting
        }
        else
        {
            // A different layout: [line number, character count] of the caret's line, as used in
            // the message below.
            this.tempArr = this.Methods.GetCaretPositionedLineNumberAsArray();
            this.notificationInputField.text = string.Format("<color={0}>[</color><u>line {1}</u><color={2}>]</color>: Char limit" +
                " (<color={3}>{4}</color>/<color={5}>{6}</color>)", Utilities.Constants.SystemBracketColor, this.tempArr[0],
                Utilities.Constants.SystemBracketColor, Utilities.Constants.CorrectColor, this.tempArr[1],
                Utilities.Constants.CorrectColor, Utilities.Constants.CodesAreaCharLimit);
            this.Methods.ResetCharHighlightedLineNumber();
        }
    }

    private void Update()
    {
        // A caret move with no text change still refreshes, because the no-error message shows the
        // caret's line. Typing can trigger both this and OnInputValueChanged.
        if (this.codeInputField.caretPosition != this.previousCaretPosition)
        {
            this.previousCaretPosition = this.codeInputField.caretPosition;
            this.PerformCharacterCountCheck(this.codeInputField.text);
        }
    }
}
