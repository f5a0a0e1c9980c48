///
/// LoadCustomFileButtonHandler.cs
/// Gets included in CommandsClickAndCursorHandler. This will try to
/// load a custom source code from any directory.
///
/*
<map>
<node> Description
<node> Loads the source code of a file chosen by the user into the code area.
<end>
<node> Begin Execute()
<node>     Sets the cursor back to the normal cursor.
<node>     If the text from the file picker is the cancelled operation identifier,
           - then print "Operation was cancelled.".
<node>     Else, put the text into the code area
<node>         and print the verification result of each lexeme, flagging the erroneous ones.
<node>     If the NewlineManagerScript wasn't initialized, then find it with its predefined tag thereby set it.
<node>     Fix the line numbers and reset the linearly highlighted line.
<end>
<node> Begin Start()
<node>     Get an instance of the Methods.
<node>     Get an instance of the codeInputField.
<end>
*/
using UnityEngine;
using TMPro;
using System.Collections.Generic;

/// <summary>
/// Loads a user-picked file into the code area and logs the per-lexeme verification, then resyncs
/// the line numbers and the linear highlight.
/// </summary>
public class LoadCustomFileButtonHandler : MonoBehaviour, IButtonHandler
{
    TMP_InputField codeInputField;
    CursorMode cursorMode = CursorMode.Auto; // "Auto" for hardware, "ForceSoftware" for software
    LineNumberTextManager NewlineManagerScript;
    Utilities.Methods Methods;

    // Identifier returned when the file selection was cancelled
    static string cancelledOperationIdentifier = "4sP7l9aK2hW8bX0nY3gR6vI1qU5fC2mT9jH4eD7oL8pZ5yN2xG1";

    public void Execute() // execute like any other
    {
        Cursor.SetCursor(Utilities.Constants.NormalCursorTexture, Utilities.Constants.NormalCursorHotSpot, this.cursorMode); // Need to set back normal cursor as the font change screws it up when there is no "transition" between text change (the popup)

        string response = this.Methods.SelectFileAndGetText();

        // A cancel is recognized only by an exact match with this identifier; the code area is
        // then left as it was.
        if (response == LoadCustomFileButtonHandler.cancelledOperationIdentifier)
        {
            print("Operation was cancelled.");
        }
        else
        {
            this.codeInputField.text = response;

            List<string[]> InputLexemeVerificationList = this.Methods.getInputLexemeVerificationList(response);
            foreach (string[] lexeme in InputLexemeVerificationList)
            {
                // Index 0 starting with 't' logs as passing, and exactly "f" marks an error;
                // indexes 1 and 2 are only printed.
                print($"{(lexeme[0][0] == 't')}\t|\t{lexeme[1]}\tCase: {lexeme[2]}");
                if (lexeme[0] == "f") print("ERROR FOUND! ERROR FOUND! ERROR FOUND! ERROR FOUND! ERROR FOUND! ERROR FOUND! ERROR FOUND! ERROR FOUND! ERROR FOUND! ERROR FOUND! ERROR FOUND! ");
            }
        }

        // Looked up lazily on first use rather than in Start. This part runs after a cancel too,
        // so line numbers and the highlight are reset either way.
        if (this.NewlineManagerScript == null) this.NewlineManagerScript = GameObject.FindWithTag("Newline InputField").GetComponent<LineNumberTextManager>();
        this.NewlineManagerScript.FixLineNumbers();
        // Reset after FixLineNumbers, so the highlight starts over on the current text.
        this.Methods.ResetLinearlyHighlightLine();
    }

    void Start()
    {
        this.Methods = GameObject.FindGameObjectWithTag("GUI").GetComponent<Utilities.Methods>();
        this.codeInputField = GameObject.FindWithTag("Code InputField").GetComponent<TMP_InputField>();
    }
}
