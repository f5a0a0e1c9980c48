///
/// PreviousButtonHandler.cs
/// Handles the next previous button click and its executions within the bounds of this program.
///
/*
<map>
<node> Description
<node> Handles the previous button press.
<end>
<node> Begin Execute()
<node>     Upon clicking the previous button, set the executed button as an indicator onto computing the complement.
<node>         Thereby Highlight previous (based on the aforementioned flag.
<node>     Update the highlight-scroll sync.
<end>
<node> Begin Start()
<node>     Get an instance of the Methods.
<node>     Gets the HighlightScrollSyncFixer instance.
<end>
*/
using UnityEngine;

/// <summary>
/// Steps the linear highlight back one line, in the same order as NextButtonHandler.
/// </summary>
public class PreviousButtonHandler : MonoBehaviour, IButtonHandler
{
    Utilities.Methods Methods;
    HighlightScrollSyncFixer HighlightScrollSyncFixer;

    public void Execute()
    {
       // lexeme script
        this.Methods.SetExecutedButton("Previous Button");
        // "Previous Button" is recorded first, so LinearHighlightManager fades line + 1 instead of
        // line - 1.
        this.Methods.HighlightPrevious();
        this.HighlightScrollSyncFixer.FixHighlightScrollSync();
    }

    void Start()
    {
        this.Methods = GameObject.FindGameObjectWithTag("GUI").GetComponent<Utilities.Methods>();
        this.HighlightScrollSyncFixer = GameObject.FindGameObjectWithTag("Code InputField").GetComponent<HighlightScrollSyncFixer>();
    }

    void Update()
    {

    }
}
