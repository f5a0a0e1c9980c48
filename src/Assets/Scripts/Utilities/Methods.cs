///
/// Methods.cs
/// The state and helpers that the scripts share, found on the GUI object.
///
/*
<map>
<node> Description
<node> Holds the char-highlighted (error) line, the linearly highlighted line and the last step command,
       - counts lines, builds highlights, steps the fade opacity and loads a file for the code area.
<end>
<node> Begin Awake()
<node>     Gets the code area, before any Start asks for its lines.
<end>
*/
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;

namespace Utilities
{
    public class Methods : MonoBehaviour
    {
        // Must match LoadCustomFileButtonHandler's identifier for a cancelled file selection
        const string cancelledOperationIdentifier = "4sP7l9aK2hW8bX0nY3gR6vI1qU5fC2mT9jH4eD7oL8pZ5yN2xG1";
        const int MaxOpacity = 0xad;

        TMP_InputField codeInputField;
        int characterHighlightedLineNumber = 0;
        int linearlyHighlightedLineNumber = 0;
        string executedButton = "";

        void Awake()
        {
            this.codeInputField = GameObject.FindGameObjectWithTag("Code InputField").GetComponent<TMP_InputField>();
        }

        public int GetNewlineCount(string str)
        {
            return str.Split('\n').Length;
        }

        public int GetCurrentLineCount()
        {
            return this.GetNewlineCount(this.codeInputField.text);
        }

        // { the caret's line, the characters on that line }
        public int[] GetCaretPositionedLineNumberAsArray()
        {
            int line = this.GetNewlineCount(this.codeInputField.text.Substring(0, this.codeInputField.caretPosition));
            return new int[] { line, this.codeInputField.text.Split('\n')[line - 1].Length };
        }

        public void SetCharHighlightedLineNumber(int lineNumber)
        {
            this.characterHighlightedLineNumber = lineNumber;
        }

        public void ResetCharHighlightedLineNumber()
        {
            this.characterHighlightedLineNumber = 0;
        }

        public int GetCharacterHighlightedLineNumber()
        {
            return this.characterHighlightedLineNumber;
        }

        // A line for each line of str: the char-highlighted one marked in color, the others empty
        public string GenerateHighlightedBasedOnSetLineNumber(string str, string color)
        {
            string[] lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = i + 1 == this.characterHighlightedLineNumber ? $"<mark={color}><alpha=#00>{lines[i]}</mark>" : "";
            }
            return string.Join("\n", lines);
        }

        public void SetExecutedButton(string buttonName)
        {
            this.executedButton = buttonName;
        }

        public string GetExecutedButton()
        {
            return this.executedButton;
        }

        public void SetCurrentLinearlyHighlightedNumber(int lineNumber)
        {
            this.linearlyHighlightedLineNumber = lineNumber;
        }

        public void ResetLinearlyHighlightLine()
        {
            this.linearlyHighlightedLineNumber = 0;
        }

        public void HighlightNext()
        {
            if (this.linearlyHighlightedLineNumber < this.GetCurrentLineCount()) this.linearlyHighlightedLineNumber++;
        }

        public void HighlightPrevious()
        {
            if (this.linearlyHighlightedLineNumber > 1) this.linearlyHighlightedLineNumber--;
        }

        public int GetCurrentLinearlyHighlightedLineNumber()
        {
            return this.linearlyHighlightedLineNumber;
        }

        // Fades in: "ad" wraps to "00", then counts up to "ad" again
        public string IncrementHexadecimalValue(string hex)
        {
            return ((System.Convert.ToInt32(hex, 16) + 1) % (MaxOpacity + 1)).ToString("x2");
        }

        // Fades out: counts down to "00" and stays there
        public string DecrementHexadecimalValue(string hex)
        {
            return System.Math.Max(System.Convert.ToInt32(hex, 16) - 1, 0).ToString("x2");
        }

        public string SelectFileAndGetText()
        {
            string path = UnityEditor.EditorUtility.OpenFilePanel("Load custom file", "", "");
            return path == "" ? cancelledOperationIdentifier : File.ReadAllText(path);
        }

        // A lexeme a line, each { "t" or "f", lexeme, case }: within the code area's char limit or not
        public List<string[]> getInputLexemeVerificationList(string str)
        {
            List<string[]> list = new List<string[]>();
            foreach (string lexeme in str.Split('\n'))
            {
                bool withinLimit = lexeme.Length <= Constants.CodesAreaCharLimit;
                list.Add(new string[] { withinLimit ? "t" : "f", lexeme,
                    $"{(withinLimit ? "Within char limit" : "Char limit error")} ({lexeme.Length}/{Constants.CodesAreaCharLimit})" });
            }
            return list;
        }
    }
}
