// Unity's part for the scripts: builds the objects that the scene holds and drives them as a user would.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Scene
{
    public readonly Utilities.Methods Methods;
    public readonly TMP_InputField Code, LineNumbers, Notification, GoToLine, ErrorLine, CodeClone;
    public readonly TMP_InputField NumberCharHighlight, CodeCharHighlight, NumberLinearHighlight, CodeLinearHighlight;
    public readonly Scrollbar Scrollbar;
    TMP_InputField focused;

    /// <summary>
    /// All components are added before the Frame call at the end, so the first frame calls every
    /// Awake, then every Start. Methods' Awake looks up the object tagged "Code InputField", and
    /// that object exists by then.
    /// </summary>
    public Scene()
    {
        // Clears the stub's global object list and its Awake/Start bookkeeping. Without this, Find
        // and FindGameObjectWithTag could return objects left over from an earlier Scene.
        Host.Reset();
        this.Methods = new GameObject("GUI") { tag = "GUI" }.AddComponent<Utilities.Methods>();
        this.Scrollbar = new GameObject("Scrollbar").AddComponent<Scrollbar>();

        this.Code = Field("Code InputField", "Code InputField");
        HighlightScrollSyncFixer fixer = this.Code.gameObject.AddComponent<HighlightScrollSyncFixer>();
        fixer.InputFieldSource = this.Code;
        fixer.Scrollbar = this.Scrollbar;

        this.LineNumbers = Field("Newline InputField", "Newline InputField");
        // Empty code text still counts as one line, because "".Split('\n') has one element, so the
        // number column starts at "1".
        this.LineNumbers.text = "1";
        LineNumberTextManager lines = this.LineNumbers.gameObject.AddComponent<LineNumberTextManager>();
        lines.lineNumberInputField = this.LineNumbers;
        lines.codeInputField = this.Code;
        this.ScrollWithCode(this.LineNumbers);
        ResetInputFieldOnceZero reset = this.LineNumbers.gameObject.AddComponent<ResetInputFieldOnceZero>();
        reset.lineNumberInputField = this.LineNumbers;
        reset.codeAreaInputField = this.Code;
        reset.scrollbar = this.Scrollbar;

        this.Notification = Field("Notification InputField");
        NotificationManager notifications = this.Notification.gameObject.AddComponent<NotificationManager>();
        notifications.notificationInputField = this.Notification;
        notifications.codeInputField = this.Code;

        this.GoToLine = Field("Go To Line InputField", "Go To Line InputField");
        this.ErrorLine = Field("Error Line InputField", "Error Line InputField");
        GoToLineEnterKeyEventHandler enterKey = this.GoToLine.gameObject.AddComponent<GoToLineEnterKeyEventHandler>();
        enterKey.GoToLineInputField = this.GoToLine;
        // The error-line manager sits on the Error Line field's object but is handed to the Go To
        // Line handler.
        enterKey.GoToLineErrorLineManager = this.ErrorLine.gameObject.AddComponent<GoToLineErrorLineManager>();

        // The char and linear highlights share the names "Number Field Highlight" and "Code Field
        // Highlight". GameObject.Find returns the first one created, the char one, so Screen
        // labels them separately.
        this.NumberCharHighlight = this.CharHighlight("Number Field Highlight", this.LineNumbers);
        this.CodeCharHighlight = this.CharHighlight("Code Field Highlight", this.Code);
        this.NumberLinearHighlight = this.LinearHighlight("Number Field Highlight");
        this.CodeLinearHighlight = this.LinearHighlight("Code Field Highlight");

        this.CodeClone = Field("Code Text Clone");
        UnconditionalTextCloner cloner = this.CodeClone.gameObject.AddComponent<UnconditionalTextCloner>();
        cloner.InputFieldToSync = this.CodeClone;
        cloner.InputFieldSource = this.Code;

        // Pointer finds each button by its object name. For Go To Line and Notification the tag
        // differs from the name, so commands must use the name.
        Command<PlayButtonHandler>("Play Button", "Play Button");
        Command<PauseButtonHandler>("Pause Button", "Pause Button");
        Command<StopButtonHandler>("Stop Button", "Stop Button");
        Command<PreviousButtonHandler>("Previous Button", "Previous Button");
        Command<NextButtonHandler>("Next Button", "Next Button");
        Command<GoToLineButtonHandler>("Go To Line Button", "Go To Line");
        Command<LoadCustomFileButtonHandler>("Load Custom File Button", "Load Custom File Button");
        Command<LoadPresetFileButtonHandler>("Load Preset File Button", "Load Preset File Button");
        Command<SaveToFileButtonHandler>("Save to File Button", "Save to File Button");
        Command<CreditsButtonHandler>("Credits Button", "Credits Button");
        Command<NotificationClickHandler>("Notification Area Button", "Notification Button Area");

        // Starts in the code area, so typing and Enter affect the code before any focus command.
        this.focused = this.Code;
        this.Frame();
    }

    static TMP_InputField Field(string name, string tag = "Untagged")
    {
        return new GameObject(name) { tag = tag }.AddComponent<TMP_InputField>();
    }

    /// <summary>
    /// Each button object gets its own handler T plus a shared CommandsClickAndCursorHandler.
    /// Pointer dispatches to whichever of these implements the event interface.
    /// </summary>
    static void Command<T>(string name, string tag) where T : Component, new()
    {
        GameObject command = new GameObject(name) { tag = tag };
        command.AddComponent<T>();
        command.AddComponent<CommandsClickAndCursorHandler>();
    }

    void ScrollWithCode(TMP_InputField field)
    {
        TextAreaScrollSyncer syncer = field.gameObject.AddComponent<TextAreaScrollSyncer>();
        syncer.InputFieldToSync = field;
        syncer.InputFieldSource = this.Code;
    }

    TMP_InputField CharHighlight(string name, TMP_InputField source)
    {
        TMP_InputField field = Field(name);
        CharacterHighlightSyncManager highlight = field.gameObject.AddComponent<CharacterHighlightSyncManager>();
        highlight.InputFieldToSync = field;
        highlight.InputFieldSource = source;
        this.ScrollWithCode(field);
        return field;
    }

    TMP_InputField LinearHighlight(string name)
    {
        TMP_InputField field = Field(name);
        field.gameObject.AddComponent<LinearHighlightManager>().InputFieldToPutTextTo = field;
        this.ScrollWithCode(field);
        return field;
    }

    // A frame; the code area's scrollbar shows 15 lines at a time.
    public void Frame()
    {
        // GetNewlineCount never returns less than 1, so there is no division by zero. Empty text
        // gives 15/1, clamped to 1; 30 lines give 0.5. The size is set before Host.Frame so this
        // frame's Updates see it.
        this.Scrollbar.size = Math.Min(1f, 15f / this.Methods.GetNewlineCount(this.Code.text));
        Host.Frame();
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++) this.Frame();
    }

    /// <summary>
    /// The caret moves past the inserted text before the text changes. A caret beyond the text's
    /// length makes string.Insert throw ArgumentOutOfRangeException, an ArgumentException that Main
    /// prints.
    /// </summary>
    void Insert(string str)
    {
        int caret = this.focused.caretPosition;
        this.focused.caretPosition = caret + str.Length;
        this.focused.text = this.focused.text.Insert(caret, str);
    }

    public void Type(string str)
    {
        this.Insert(str);
        this.Frame();
    }

    // Enter is held for a frame; in the code area it types a newline while held.
    public void Enter()
    {
        // Press marks Return as both held and pressed. Host.Frame clears "pressed" at its end, so
        // GetKeyDown is true only during this frame. Releasing after the frame keeps GetKey true
        // throughout it.
        Host.Press(KeyCode.Return);
        // In the Go To Line field, Enter only signals the key and adds no text.
        if (this.focused == this.Code) this.Insert("\n");
        this.Frame();
        Host.Release(KeyCode.Return);
    }

    public void Backspace()
    {
        int caret = this.focused.caretPosition;
        // At caret 0 nothing is deleted, but a frame still runs.
        if (caret > 0)
        {
            this.focused.caretPosition = caret - 1;
            this.focused.text = this.focused.text.Remove(caret - 1, 1);
        }
        this.Frame();
    }

    public void Focus(TMP_InputField field)
    {
        // The old field is deselected before the new one is selected, each with its own text.
        // Focusing the already focused field fires both events on it.
        this.focused.onDeselect.Invoke(this.focused.text);
        this.focused = field;
        field.onSelect.Invoke(field.text);
        this.Frame();
    }

    public void Pointer(string name, string pointerEvent)
    {
        // Matches the exact object name and takes the first match. An unknown name throws before
        // any frame runs.
        GameObject target = GameObject.Find(name) ?? throw new ArgumentException($"no object {name}");
        PointerEventData data = new PointerEventData();
        switch (pointerEvent)
        {
            // A target without a handler for the event is skipped silently, and the frame after
            // the switch still runs.
            case "enter": target.GetComponent<IPointerEnterHandler>()?.OnPointerEnter(data); break;
            case "down": target.GetComponent<IPointerDownHandler>()?.OnPointerDown(data); break;
            case "up": target.GetComponent<IPointerUpHandler>()?.OnPointerUp(data); break;
            case "click": target.GetComponent<IPointerClickHandler>()?.OnPointerClick(data); break;
            case "exit": target.GetComponent<IPointerExitHandler>()?.OnPointerExit(data); break;
            default: throw new ArgumentException($"no pointer event {pointerEvent}");
        }
        this.Frame();
    }

    public void Click(string name)
    {
        // Runs one full click as five pointer events in order, with a frame after each, so five
        // frames in all.
        foreach (string pointerEvent in new[] { "enter", "down", "up", "click", "exit" }) this.Pointer(name, pointerEvent);
    }

    public void Run(string command)
    {
        string[] words = command.Split(' ');
        // rest is everything after the first word with leading spaces removed. For example, "type
        // ab" yields "ab", so typed text cannot begin with spaces.
        string rest = command.Substring(words[0].Length).TrimStart();
        switch (words[0])
        {
            case "type": this.Type(rest); break;
            case "enter": this.Enter(); break;
            case "backspace": this.Backspace(); break;
            // Any other focus target falls through to the default and is reported as an unknown
            // command.
            case "focus" when rest == "code": this.Focus(this.Code); break;
            case "focus" when rest == "goto": this.Focus(this.GoToLine); break;
            // The last word is the event and the words between are the object name. "pointer Play
            // Button down" gives "Play Button" and "down". Fewer than three words is an unknown
            // command.
            case "pointer" when words.Length > 2: this.Pointer(string.Join(" ", words[1..^1]), words[^1]); break;
            case "click": this.Click(rest); break;
            // A negative count runs no frames.
            case "frames": this.Frames(int.Parse(rest)); break;
            default: throw new ArgumentException($"unknown command: {command}");
        }
    }

    public string Screen()
    {
        (string, TMP_InputField)[] fields =
        {
            ("Code InputField", this.Code), ("Newline InputField", this.LineNumbers),
            ("Notification InputField", this.Notification), ("Go To Line InputField", this.GoToLine),
            ("Error Line InputField", this.ErrorLine), ("Number Field Highlight (char)", this.NumberCharHighlight),
            ("Code Field Highlight (char)", this.CodeCharHighlight), ("Number Field Highlight (linear)", this.NumberLinearHighlight),
            ("Code Field Highlight (linear)", this.CodeLinearHighlight), ("Code Text Clone", this.CodeClone),
        };
        // Newlines are written as a literal \n so each field takes one output row. When no cursor
        // has been set, the name prints empty.
        return string.Join("\n", fields.Select(f => $"{f.Item1}: {f.Item2.text.Replace("\n", "\\n")}")) +
            $"\nScrollbar: value {this.Scrollbar.value}, size {this.Scrollbar.size}" +
            $"\nScroll y: {string.Join(", ", fields.Select(f => $"{f.Item1} {f.Item2.textComponent.rectTransform.anchoredPosition.y}"))}" +
            $"\nCursor: {Host.Cursor?.name}";
    }
}
