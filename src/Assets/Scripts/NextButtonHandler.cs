///
/// NextButtonHandler.cs
/// Handles the next button click and its executions within the bounds of this program.
///
/*
<map>
<node> Description
<node> Handles the next button press.
<end>
<node> Begin Execute()
<node>     Upon clicking the next button, set the executed button as an indicator onto computing the complement.
<node>         Thereby Highlight next (based on the aforementioned flag.
<node>     Update the highlight-scroll sync.
<end>
<node> Begin Start()
<node>     Get an instance of the Methods.
<node>     Gets the HighlightScrollSyncFixer instance.
<end>
*/
using UnityEngine;

/// <summary>
/// Steps the linear highlight forward one line and scrolls to keep it in view.
/// </summary>
public class NextButtonHandler : MonoBehaviour, IButtonHandler
{
    Utilities.Methods Methods;
    HighlightScrollSyncFixer HighlightScrollSyncFixer;

    public void Execute()
    {
        // lexeme script
        this.Methods.SetExecutedButton("Next Button");
        // The executed button must be recorded before the step, because LinearHighlightManager
        // reads it to choose which neighbor fades out.
        this.Methods.HighlightNext();
        // Runs after HighlightNext, so the scroll sync reads the new line.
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
