///
/// LinearHighlightManager.cs
/// Manages the highlight for the current and previous lexemes.
///
/*
<map>
<node> Description
<node> Probably one of the hardest functions to make,
- it's amazing we're still standing :) but that's the effort I put into it.
<node> Basically, continuously generate a filler string that
     - will be used to fill the highlights to fill the visual highlights for the lexemes.
<node> Specifically, generates "show highlight" for the lexeme at line number X indicated 
     - in the function signature + a decremented hexadecimal (0xXX) string (from -> 0xad to 0x00),
     - for the lexeme at line number X - 1. This makes it look like the previous lexeme is fading away into the background.
<node> Likewise, for generating "show highlight" for the lexeme at line number X indicated 
     - in the function signature + an incremented hexadecimal (0xXX) string,
     - for the lexeme at line number X. This makes it look like the next lexeme if flashing on the screen bit by bit.
<node> Begin Start()
<node>     Sets the HighlightColor to an orange value depending on the name of the game object.
<node>         This is because the "number field highlight" does need to be orange, unlike the "source code highlight",
            - which its highlight needs to be dark gray.
<node>     Generates the Methods instance.
<end>
<node> Begin GenerateFillerString()
<node>     Initializes class wide variables.
<node>     While (the incremented lineCounter is not past the current line count)
<node>         If (lineCounter's current value is equal to the selected line parameter as specified in function signature)
<node>             Then get the incremented hexadecimal when the current button relative to the previous button is pressed.
<node>             Generate using the code area's highlight structure.
<node>         Else if (lineCounter's current value is equal to the previous' selected line)
<node>             Then get the decremented hexadecimal when the current button relative to the previous button is pressed.
<node>             Generate using the code area's highlight structure.
<node>         Else
<node>             Append to return value only a new line symbol to space out the uncolored highlights for the code area.
<node>     Return the final string return value.
<end>
<node> Begin Update()
<node>     Executes constantly. This is a callback function not applied any variables,
       - purely just a function that's immediately called, called constantly.
<node>     If (The previous line is not the same as the current linearly highlighted line parameter,
<node>      which is normally the lexeme at line x)
<node>         Then set the previous line as the current line highlighted
<node>         Then set the previous line opacity as the current line opacity
<node>         Set the maximum opacity back to 0xad,
               - this is the current opacity for the next line so set this beforehand
<node>         Set the current input field's text to the filler string returned by the GenerateFillerString()
<node>     If ((The maximumb opacity string is not equal to 0xad) or (the current line opacity is not equal to 0x00)) (this normally occurs when the filling of the next
      - happens as the next button is clicked, timing is everything)
<node>        Then set the current input field's text to the filler string returned by the GenerateFillerString()
<node> The number field highlight remains unchanged, "correct", while the source code on the otherhand manipulates the visual nature of the highlight. 
<end>
*/
using UnityEngine;
using TMPro;

/// <summary>
/// Builds one line of highlight markup per code line. The current line's alpha is stepped up and
/// the previous line's stepped down, which cross-fades the highlight when it moves.
/// </summary>
public class LinearHighlightManager : MonoBehaviour
{
    public TMP_InputField InputFieldToPutTextTo;
    int previousLineHighlighted = 0;
    int PreviouslySelectedLine = 0;
    /// <summary>
    /// Opacities are two-digit hex alpha strings; the fade ends when the values reach
    /// MaxOpacityString and MinOpacityString.
    /// </summary>
    string PreviouslySelectedLineOpacity = "ad";
    string CurrentlySelectedLineOpacity = "ad";
    string MaxOpacityString = "ad";
    string MinOpacityString = "00";
    int lineCounter;
    int CurrentLineCount;
    Utilities.Methods Methods;
    string HighlightColor;
    string ret_val;
    const string NumberFieldType = "Number Field Highlight";

    void Start()
    {
        // Same name rule as CharacterHighlightSyncManager: only "Number Field Highlight" gets the
        // line-number color and markup.
        this.HighlightColor = this.gameObject.name == NumberFieldType ? Utilities.Constants.LineNumberNormalHighlightColor : Utilities.Constants.CodeTextNormalHighlightColor;
        this.Methods = GameObject.FindGameObjectWithTag("GUI").GetComponent<Utilities.Methods>();
    }

    string GenerateFillerString(string type, int selectedLine, string ButtonSource)
    {
        this.lineCounter = 0;
        this.CurrentLineCount = this.Methods.GetCurrentLineCount();
        this.PreviouslySelectedLine = selectedLine + (ButtonSource == "Previous Button" ? 1 : -1);
        this.ret_val = "";

        while (++this.lineCounter < this.CurrentLineCount + 1)
        {
            // If the selected line equals the previous line, the selected branch wins and that
            // line only fades in.
            if (this.lineCounter == selectedLine)
            {
                this.CurrentlySelectedLineOpacity = this.Methods.IncrementHexadecimalValue(
                    this.CurrentlySelectedLineOpacity);

                // type is the game object's name, so the markup family follows the same rule as
                // the color.
                if (type == NumberFieldType)
                {
                    this.ret_val = this.ret_val + Utilities.Constants.LineHighlightInvisibleMarkdownTextPart1 +
                        this.CurrentlySelectedLineOpacity + Utilities.Constants.LineHighlightInvisibleMarkdownTextPart2 + "\n";
                }
                else
                {
                    this.ret_val = this.ret_val + Utilities.Constants.CodeHighlightInvisibleMarkdownTextPart1 +
                        this.CurrentlySelectedLineOpacity + Utilities.Constants.CodeHighlightInvisibleMarkdownTextPart2 + "\n";
                }
            }
            else if (this.lineCounter == this.PreviouslySelectedLine)
            {
                this.PreviouslySelectedLineOpacity = this.Methods.DecrementHexadecimalValue(
                    this.PreviouslySelectedLineOpacity);

                if (type == NumberFieldType)
                {
                    this.ret_val = this.ret_val + Utilities.Constants.LineHighlightInvisibleMarkdownTextPart1 +
                        this.PreviouslySelectedLineOpacity + Utilities.Constants.LineHighlightInvisibleMarkdownTextPart2 + "\n";
                }
                else
                {
                    this.ret_val = this.ret_val + Utilities.Constants.CodeHighlightInvisibleMarkdownTextPart1 +
                        this.PreviouslySelectedLineOpacity + Utilities.Constants.CodeHighlightInvisibleMarkdownTextPart2 + "\n";
                }
            }
            else
            {
                // Lines outside the fade get a bare newline to keep the alignment.
                this.ret_val = this.ret_val + "\n";
            }
        }


        return this.ret_val;
    }

    void Update()
    {
        if (this.previousLineHighlighted !=
            this.Methods.GetCurrentLinearlyHighlightedLineNumber())
        {
            this.previousLineHighlighted =
                this.Methods.GetCurrentLinearlyHighlightedLineNumber();
            // The old current opacity becomes the fade-out start, so a line left mid-fade
            // continues from the alpha it had reached.
            this.PreviouslySelectedLineOpacity = this.CurrentlySelectedLineOpacity;
            // Reset before generating, so the new line's fade starts from MaxOpacityString.
            this.CurrentlySelectedLineOpacity = this.MaxOpacityString;
            this.InputFieldToPutTextTo.text = this.GenerateFillerString(this.gameObject.name,
                this.Methods.GetCurrentLinearlyHighlightedLineNumber(), this.Methods.GetExecutedButton());
        }
        // Rebuilds every frame until both opacities reach their end values. Each rebuild steps
        // them once, so the fade length is counted in frames, and on a frame with a move both
        // blocks run and step twice.
        if (this.CurrentlySelectedLineOpacity != this.MaxOpacityString || this.PreviouslySelectedLineOpacity != this.MinOpacityString)
        {
            this.InputFieldToPutTextTo.text = this.GenerateFillerString(this.gameObject.name,
                this.Methods.GetCurrentLinearlyHighlightedLineNumber(), this.Methods.GetExecutedButton());
        }
    }
}
