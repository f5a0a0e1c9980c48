/*
 * Drives a Scene through its commands and checks what it shows: line numbers, char-limit
 * notifications and highlights, go-to-line, next/previous fading, custom file loading, cursor
 * swaps and the messages of the skeleton buttons. After each step a test reads the scene's text
 * fields, its scrollbar or the Methods state. Helpers type numbered lines, steer the go-to-line
 * field and build the expected highlight strings. Printed captures standard output and supplies
 * standard input for the commands that use the console.
 */
using System;
using System.IO;
using Xunit;

// The host is one scene at a time: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
    /// <summary>
    /// The code area's char limit; tests build lines one or more characters past it, so their
    /// expectations follow the constant.
    /// </summary>
    const int L = Utilities.Constants.CodesAreaCharLimit;
    /// <summary>
    /// xUnit creates a new SceneTests instance for each test, so each test starts from an empty
    /// Scene.
    /// </summary>
    readonly Scene scene = new Scene();

    // What the commands print, with the given lines as standard input (the file dialog's answers).
    static string Printed(Action commands, string input = "")
    {
        // Keeps the real writer so that the finally block can put it back even when a command
        // throws; otherwise later output would land in this StringWriter.
        TextWriter output = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        // Each input line answers one file dialog, which reads one line. An empty input or "\n"
        // yields an empty path, which counts as a cancelled selection.
        Console.SetIn(new StringReader(input));
        try
        {
            commands();
        }
        finally
        {
            Console.SetOut(output);
        }
        // Read after the writer is restored, so the result holds only what the commands printed.
        return printed.ToString();
    }

    /// <summary>
    /// Types "line1" to "lineN" with an Enter between lines but none after the last, so the code
    /// has exactly count lines. For example, 3 gives "line1\nline2\nline3".
    /// </summary>
    void TypeLines(int count)
    {
        for (int i = 1; i < count; i++)
        {
            this.scene.Type($"line{i}");
            this.scene.Enter();
        }
        this.scene.Type($"line{count}");
    }

    // Twenty lines of code, then Enter on the given line in the go-to-line field.
    void GoToLineOfTwenty(string line)
    {
        this.TypeLines(20);
        // Focus moves typing to the go-to-line field, so the Type and Enter that follow edit that
        // field and not the code.
        this.scene.Focus(this.scene.GoToLine);
        this.scene.Type(line);
        this.scene.Enter();
    }

    /// <summary>
    /// Relies on the go-to-line field still having focus: Backspace has to shorten that field for
    /// the loop to end. Enter is not pressed.
    /// </summary>
    void GoTo(string line)
    {
        while (this.scene.GoToLine.text != "") this.scene.Backspace();
        this.scene.Type(line);
    }

    /// <summary>
    /// The char-highlight form that Methods builds: the text, made invisible, under a coloured
    /// mark.
    /// </summary>
    static string Mark(string color, string text) => $"<mark={color}><alpha=#00>{text}</mark>";

    /// <summary>
    /// Holds lines + 1 empty entries, so 20 gives 20 newlines. Each mark puts part1 + opacity +
    /// part2 on its 1-based line.
    /// </summary>
    static string Linear(string part1, string part2, int lines, params (int line, string opacity)[] marks)
    {
        string[] text = new string[lines + 1];
        Array.Fill(text, "");
        foreach ((int line, string opacity) in marks) text[line - 1] = part1 + opacity + part2;
        return string.Join("\n", text);
    }

    [Fact]
    public void LineNumbersFollowTypingEnterAndBackspace()
    {
        foreach (string command in new[] { "type int a", "enter", "type b", "enter", "enter", "backspace" }) this.scene.Run(command);

        // The final Backspace removes the third newline, leaving three lines, and the clone holds
        // the same text as the code.
        Assert.Equal("int a\nb\n", this.scene.Code.text);
        Assert.Equal("1\n2\n3", this.scene.LineNumbers.text);
        Assert.Equal("int a\nb\n", this.scene.CodeClone.text);
    }

    [Fact]
    public void LineNumbersPast99ShowXXAndShrinkBack()
    {
        for (int i = 0; i < 100; i++) this.scene.Enter();
        Assert.EndsWith("\n98\n99\nXX\nXX", this.scene.LineNumbers.text);

        for (int i = 0; i < 91; i++) this.scene.Backspace();
        // 91 Backspaces remove 91 of the 100 newlines, leaving 10 lines.
        Assert.Equal("1\n2\n3\n4\n5\n6\n7\n8\n9\n10", this.scene.LineNumbers.text);
    }

    [Fact]
    public void CharLimitShowsTheCaretLineThenTheErrorLineHighlighted()
    {
        this.scene.Type("hello");
        // "hello" is 5 of 30, so both counts take the correct colour.
        Assert.Contains($"<u>line 1</u><color=#808080>]</color>: Char limit (<color=#00C000>5</color>/<color=#00C000>{L}</color>)", this.scene.Notification.text);

        this.scene.Enter();
        this.scene.Type(new string('x', L + 1));
        Assert.Contains($"<u>line 2</u><color=#808080>]</color>: <color=#FF5050>Char limit error! </color>(<color=#FF0000>{L + 1}</color>/<color=#00C000>{L}</color>)", this.scene.Notification.text);
        Assert.Equal("\n" + Mark("#FFA500", "2"), this.scene.NumberCharHighlight.text);
        Assert.Equal("\n" + Mark("#404040", new string('x', L + 1)), this.scene.CodeCharHighlight.text);

        this.scene.Backspace();
        Assert.Contains($"<u>line 2</u><color=#808080>]</color>: Char limit (<color=#00C000>{L}</color>/<color=#00C000>{L}</color>)", this.scene.Notification.text);
        Assert.Equal("\n", this.scene.NumberCharHighlight.text);
        Assert.Equal("\n", this.scene.CodeCharHighlight.text);
    }

    [Fact]
    public void CharLimitNamesTheFirstLinePastIt()
    {
        this.scene.Type(new string('x', L + 2));
        this.scene.Enter();
        this.scene.Type(new string('y', L + 5));

        Assert.Contains($"<u>line 1</u><color=#808080>]</color>: <color=#FF5050>Char limit error! </color>(<color=#FF0000>{L + 2}</color>", this.scene.Notification.text);
    }

    [Fact]
    public void GoToLineByEnterAndByButton()
    {
        this.TypeLines(20);
        this.scene.Run("focus goto");
        this.scene.Run("type 12");
        this.scene.Run("enter");

        Assert.Equal(12, this.scene.Methods.GetCurrentLinearlyHighlightedLineNumber());
        Assert.Equal((12f - 11f) / 5f, this.scene.Scrollbar.value);
        Assert.Equal(29.344f, this.scene.Code.textComponent.rectTransform.anchoredPosition.y);
        Assert.StartsWith(Utilities.Constants.LineHighlightInvisibleMarkdownTextPart1, this.scene.NumberLinearHighlight.text.Split('\n')[11]);
        Assert.StartsWith(Utilities.Constants.CodeHighlightInvisibleMarkdownTextPart1, this.scene.CodeLinearHighlight.text.Split('\n')[11]);

        this.GoTo("7");
        this.scene.Run("click Go To Line Button");

        Assert.Equal(7, this.scene.Methods.GetCurrentLinearlyHighlightedLineNumber());
        Assert.Equal((7f - 11f) / 5f, this.scene.Scrollbar.value);
        Assert.Equal(0f, this.scene.Code.textComponent.rectTransform.anchoredPosition.y);
        Assert.StartsWith(Utilities.Constants.LineHighlightInvisibleMarkdownTextPart1, this.scene.NumberLinearHighlight.text.Split('\n')[6]);
    }

    [Fact]
    public void GoToLineWarnsThenRefusesLinesThatDoNotExist()
    {
        this.GoToLineOfTwenty("3");

        foreach (string line in new[] { "0", "21", "-", "-4" })
        {
            this.GoTo(line);
            Assert.Equal(Utilities.Constants.GoToLineWarningStringPart1 + line + Utilities.Constants.GoToLineWarningStringPart2, this.scene.ErrorLine.text);

            this.scene.Enter();
            Assert.Equal(Utilities.Constants.GoToLineErrorStringPart1 + line + Utilities.Constants.GoToLineErrorStringPart2, this.scene.ErrorLine.text);
            this.scene.Click("Go To Line Button");
            Assert.Equal(3, this.scene.Methods.GetCurrentLinearlyHighlightedLineNumber());
        }

        // An empty field shows neither a warning nor an error, and the highlight stays put.
        this.GoTo("");
        this.scene.Enter();
        this.scene.Click("Go To Line Button");
        Assert.Equal("", this.scene.ErrorLine.text);
        Assert.Equal(3, this.scene.Methods.GetCurrentLinearlyHighlightedLineNumber());
    }

    [Fact]
    public void NextAndPreviousFadeTheHighlightUntilItSettles()
    {
        this.GoToLineOfTwenty("7");

        this.scene.Run("click Next Button");
        Assert.Equal(8, this.scene.Methods.GetCurrentLinearlyHighlightedLineNumber());
        this.scene.Run("click Previous Button");
        Assert.Equal(7, this.scene.Methods.GetCurrentLinearlyHighlightedLineNumber());
        string fading = this.scene.NumberLinearHighlight.text;

        this.scene.Run("frames 300");
        Assert.NotEqual(fading, this.scene.NumberLinearHighlight.text);
        string numbers = this.scene.NumberLinearHighlight.text, code = this.scene.CodeLinearHighlight.text;
        Assert.Equal(Linear(Utilities.Constants.LineHighlightInvisibleMarkdownTextPart1, Utilities.Constants.LineHighlightInvisibleMarkdownTextPart2, 20, (7, "ad"), (8, "00")), numbers);
        Assert.Equal(Linear(Utilities.Constants.CodeHighlightInvisibleMarkdownTextPart1, Utilities.Constants.CodeHighlightInvisibleMarkdownTextPart2, 20, (7, "ad"), (8, "00")), code);
        // One more frame changes neither layer, which shows that the fade has settled.
        this.scene.Frame();
        Assert.Equal(numbers, this.scene.NumberLinearHighlight.text);
        Assert.Equal(code, this.scene.CodeLinearHighlight.text);
    }

    [Fact]
    public void NextAndPreviousStayWithinTheLines()
    {
        this.TypeLines(2);
        // Starting from 0, three Nexts give 1, 2, then stay at 2, the line count; two Previous
        // clicks stop at 1.
        this.scene.Click("Next Button");
        this.scene.Click("Next Button");
        this.scene.Click("Next Button");
        Assert.Equal(2, this.scene.Methods.GetCurrentLinearlyHighlightedLineNumber());

        this.scene.Click("Previous Button");
        this.scene.Click("Previous Button");
        Assert.Equal(1, this.scene.Methods.GetCurrentLinearlyHighlightedLineNumber());
    }

    [Fact]
    public void LoadCustomFileVerifiesItsLexemesAndCancelKeepsTheCode()
    {
        string four = Path.GetTempFileName(), two = Path.GetTempFileName();
        string tooLong = new string('x', L + 1);
        File.WriteAllText(four, $"int\nmain\n{tooLong}\n;");
        File.WriteAllText(two, "a\nb");
        this.TypeLines(3);
        this.scene.Click("Next Button");
        this.scene.Click("Next Button");

        // The file's path is the one line of input that the dialog reads.
        string printed = Printed(() => this.scene.Run("click Load Custom File Button"), four);

        Assert.Equal($"int\nmain\n{tooLong}\n;", this.scene.Code.text);
        Assert.Equal("1\n2\n3\n4", this.scene.LineNumbers.text);
        // Loading resets the linear highlight to 0, although the two Next clicks had set it to 2.
        Assert.Equal(0, this.scene.Methods.GetCurrentLinearlyHighlightedLineNumber());
        // Each lexeme prints True or False, the lexeme and its case. "ERROR FOUND! " follows the
        // over-long lexeme, and the assertion below checks that it appears only once.
        Assert.Contains($"True\t|\tint\tCase: Within char limit (3/{L})\n" +
            $"True\t|\tmain\tCase: Within char limit (4/{L})\n" +
            $"False\t|\t{tooLong}\tCase: Char limit error ({L + 1}/{L})\nERROR FOUND! ", printed);
        Assert.Contains($"True\t|\t;\tCase: Within char limit (1/{L})\n", printed);
        Assert.Single(printed.Split('\n'), line => line.StartsWith("ERROR FOUND!"));

        Printed(() => this.scene.Click("Load Custom File Button"), two);
        Assert.Equal("1\n2", this.scene.LineNumbers.text);

        // An empty path is the cancelled case, so the code loaded from the second file stays.
        Assert.Contains("Operation was cancelled.", Printed(() => this.scene.Click("Load Custom File Button"), "\n"));
        Assert.Equal("a\nb", this.scene.Code.text);
        File.Delete(four);
        File.Delete(two);
    }

    [Fact]
    public void CommandsSwapTheCursor()
    {
        // Enter shows the click cursor, down shows the clicked cursor, up returns to the click
        // cursor and exit restores the normal one.
        this.scene.Run("pointer Next Button enter");
        Assert.Same(Utilities.Constants.ClickCursorTexture, UnityEngine.Host.Cursor);
        this.scene.Run("pointer Next Button down");
        Assert.Same(Utilities.Constants.ClickedCursorTexture, UnityEngine.Host.Cursor);
        this.scene.Run("pointer Next Button up");
        Assert.Same(Utilities.Constants.ClickCursorTexture, UnityEngine.Host.Cursor);
        this.scene.Run("pointer Next Button exit");
        Assert.Same(Utilities.Constants.NormalCursorTexture, UnityEngine.Host.Cursor);
    }

    [Fact]
    public void SkeletonCommandsPrintTheirMessage()
    {
        // Building a scene must not print "NOT FOUND!".
        Assert.DoesNotContain("NOT FOUND!", Printed(() => new Scene()));

        string printed = Printed(() =>
        {
            foreach (string command in new[] { "Play", "Pause", "Stop", "Load Preset File", "Save to File", "Credits", "Notification Area" })
                this.scene.Click($"{command} Button");
        });

        // Each skeleton click prints one message line, in the order of the clicks.
        Assert.Equal("Play button clicked!\nPause button clicked!\nStop button clicked!\nLoad preset file button clicked!\n" +
            "Save to file button clicked!\nCredits button clicked!\nNotification area was clicked!\n", printed);
    }
}
