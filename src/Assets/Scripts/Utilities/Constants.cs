///
/// Constants.cs
/// The values shared by the scripts: cursors, the char limit, colours and the rich text of highlights and messages.
///
using UnityEngine;

namespace Utilities
{
    public static class Constants
    {
        // Cursors (blank placeholders: the art is missing)
        public static readonly Texture2D NormalCursorTexture = new Texture2D(32, 32) { name = "Normal Cursor" };
        public static readonly Texture2D ClickCursorTexture = new Texture2D(32, 32) { name = "Click Cursor" };
        public static readonly Texture2D ClickedCursorTexture = new Texture2D(32, 32) { name = "Clicked Cursor" };
        public static readonly Vector2 NormalCursorHotSpot = new Vector2(0f, 0f);
        public static readonly Vector2 ClickCursorHotSpot = new Vector2(10f, 0f);
        public static readonly Vector2 ClickedCursorHotSpot = new Vector2(10f, 0f);

        // Most characters a line of the code area may hold
        public const int CodesAreaCharLimit = 30;

        // Notification area
        public const string SystemBracketColor = "#808080";
        public const string ErrorNotificationColor = "#FF5050";
        public const string ErrorColor = "#FF0000";
        public const string CorrectColor = "#00C000";

        // Highlights: line numbers orange, code dark gray
        public const string LineNumberNormalHighlightColor = "#FFA500";
        public const string CodeTextNormalHighlightColor = "#404040";

        // Linear highlight of a line: Part1 + two-digit opacity + Part2, an invisible text under a mark
        public const string LineHighlightInvisibleMarkdownTextPart1 = "<mark=" + LineNumberNormalHighlightColor;
        public const string LineHighlightInvisibleMarkdownTextPart2 = "><alpha=#00>XXX</mark>";
        public const string CodeHighlightInvisibleMarkdownTextPart1 = "<mark=" + CodeTextNormalHighlightColor;
        public const string CodeHighlightInvisibleMarkdownTextPart2 = "><alpha=#00>XXXXXXXXXXXXXXXXXXXXXXXXXXXXXX</mark>";

        // Go to line: Part1 + the number typed + Part2
        public const string GoToLineWarningStringPart1 = "<color=#FFC000>Warning:</color> there is no line ";
        public const string GoToLineWarningStringPart2 = "";
        public const string GoToLineErrorStringPart1 = "<color=#FF0000>Error:</color> cannot go to line ";
        public const string GoToLineErrorStringPart2 = ", it does not exist!";
    }
}
