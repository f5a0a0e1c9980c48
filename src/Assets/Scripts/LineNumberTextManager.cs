///
/// LineNumberTextManager.cs
/// Manages the text inside the line numbers input field.
///
/*
<map>
<node> Description
<node> Nothing much, simply manages the lines that dynamically generate based on input in the code area in the GUI.
<end>
<node> Begin FixLineNumbers()
<node>     Gets the actual line count from whatever the code area is in this moment.
<node>     If last line number value from text (usually maintained by GetNewLineCount from the Methods)
<node>     is greater than the actual line count from code area (usually retrieved from a text reader),
<node>         Then while it is greater than the actual line count from the codea rea,
            - it will remove a line until everything is all truncated and up to date.
<node>     else If the last line number value from text (usually maintained by GetNewLineCount from the Methods)
       - is less than the actual line count from the code area,
<node>         Then while it is less than the actual line count from the code area,
<node>             it will add a new line then a number showing how many lines the code area has up to date,
                - until it has reached the same number of lines as the actual line count from the code area.
<end>
<node> Begin Start()
<node>     Instantiates the Methods instance.
<node>     Sets the lastLineNumberFromText to whatever text is inside the line numbers input field, -
       - which should have a value of 1.
<node>     When the code input field has its text changed, add this listener so
       -  that when it occurs, OnInputValueChanged is called thereby fixing the line numbers to ensure
       - uniformity with the line of the code in code area.
<end>
<node> Begin OnInputValueChanged()
<node>     Since this is a callback function, it is executed as soon as it is added as a listener.
        - What added as a listener? OnInputValueChanged (from code input field when it had its text changed).
<node>     Sets the last line number from text value to whatever it is in the line number input field
<node>     If Enter is pressed,
<node>         Then add a new line then a new number of the last line number, (line 1 -> 1, line 2 -> 2),
            - then at the end, increment lines, thereby incrementing last line number. This is a way to sync
            - whatever number in the last line number from text (which was last updated by getting whatever is now in
            - in the line number input field) with whatever number is there in the code area in lineally highlighted
            - closest to execution.
<node>     Fix line numbers (related to the fix line number function).
<end>
*/
using UnityEngine;
using TMPro;


/// <summary>
/// Keeps the line-number field at one entry per code line, appending or trimming "\n{n}" entries to
/// match the code's newline count.
/// </summary>
public class LineNumberTextManager : MonoBehaviour
{
    public TMP_InputField lineNumberInputField;
    public TMP_InputField codeInputField;
    int lastLineNumberFromText = 0;
    int actualLineCount;
    Utilities.Methods Methods;

    void Start()
    {
        this.Methods = GameObject.FindGameObjectWithTag("GUI").GetComponent<Utilities.Methods>();
        // The baseline is read from the number field's current text, so the first edit only adds
        // or removes the difference.
        this.lastLineNumberFromText = this.Methods.GetNewlineCount(this.lineNumberInputField.text);
        this.codeInputField.onValueChanged.AddListener(OnInputValueChanged);
    }

    public void FixLineNumbers()
    {
        this.actualLineCount = this.Methods.GetNewlineCount(this.codeInputField.text);

        if (this.lastLineNumberFromText > this.actualLineCount)
        {
            while (this.lastLineNumberFromText > this.actualLineCount)
            {
                // The comparison uses the value before the decrement. An entry below 10 is two
                // characters, the same length as "\n" plus the decremented number. From 10 up,
                // every entry is three characters, whether it holds two digits or "XX".
                if (this.lastLineNumberFromText-- < 0xA)
                {
                    this.lineNumberInputField.text =
                        this.lineNumberInputField.text.Substring(0, this.lineNumberInputField.text.Length -
                        string.Format("\n{0}", this.lastLineNumberFromText).Length);
                }
                else
                {

                    this.lineNumberInputField.text =
                        this.lineNumberInputField.text.Substring(0,
                        this.lineNumberInputField.text.Length - "\nXX".Length);
                }
            }
        }
        else if (this.lastLineNumberFromText < this.actualLineCount)
        {
            while (this.lastLineNumberFromText < this.actualLineCount)
            {
                // Pre-increment: numbers up to 99 are written out, and 100 and beyond show "XX".
                // This keeps every entry at most three characters, which the trimming above relies
                // on.
                if (++this.lastLineNumberFromText < 100)
                {
                    this.lineNumberInputField.text +=
                        string.Format("\n{0}", this.lastLineNumberFromText);
                }
                else
                {
                    this.lineNumberInputField.text += "\nXX";
                }
            }
        }
    }

    void OnInputValueChanged(string str)
    {
        // Re-read from the field text rather than taken from the cached value, since the field may
        // have changed since the last fix.
        this.lastLineNumberFromText = this.Methods.GetNewlineCount(this.lineNumberInputField.text);

        // If Enter is held during the change, one entry is added ahead of the fix. FixLineNumbers
        // then trims or adds until the count matches the code.
        if (Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.KeypadEnter))
        {
            if (++this.lastLineNumberFromText < 100)
            {
                this.lineNumberInputField.text +=
                   string.Format("\n{0}", this.lastLineNumberFromText);
            }
            else
            {
                this.lineNumberInputField.text += "\nXX";
            }
        }

        // Always runs, so pasted or deleted text also leaves the numbers matched.
        this.FixLineNumbers();
    }
}
