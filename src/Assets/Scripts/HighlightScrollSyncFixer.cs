///
/// HighlightScrollSyncFixer.cs
/// Manages the syncing of the highlight with the scroll bar.
///
/*
<map>
<node> Description
<node> Defines clean and methodic procedures on how to properly handle the sync of the highlight.
<node> The highlight has to be in sync with the scroll bar so as to create a more aesthetically pleasing follow-up 
       - to the orange line that marks the lexeme that will be executed next.
<node> Begin Start()
<node>     Gets the Methods instance.
<end>
<node> Begin FixHighlightScrollSync()
<node>     Gets the newline count.
<node>     Gets the previously linearly highlighted line.
<node>     Gets the highlighted new linearly highlighted line.
<node>     Sets the value in the scroll bar with the value adjusted via lines.
<node>     Sets the highlight to go with the scroll as well.
<end>
<node> Begin getTotalAnchorPositionY()
<node>     Calculates the total change in Y position of the anchor.
<node>     Uses the multiple when doing the calculations.
<end>
<end>
*/
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves the scrollbar and the source text's anchored position so that the linearly highlighted
/// line stays in view after a jump or a step.
/// </summary>
public class HighlightScrollSyncFixer : MonoBehaviour
{
    public TMP_InputField InputFieldSource;
    public Scrollbar Scrollbar;

    float scrollUpdate = 29.344f;
    int currentNewlineCount;
    float currentLinearlyHighlightedLine = 0f;
    int previousLinearlyHighlightedLine;

    int topLineVisualHotspot = 4;
    int bottomLineVisualHotspot = 4;

    readonly Vector2 defaultAnchoredPosition = new Vector2(0f, 0f);

    Utilities.Methods Methods;

    void Start()
    {
        this.Methods = GameObject.FindGameObjectWithTag("GUI").GetComponent<Utilities.Methods>();
    }

    float getTotalAnchorPositionY()
    {
        // Integer subtraction runs before the float division. For example, with 45 lines, (45 -
        // 16) / 29.344 ≈ 0.988.
        return (this.currentNewlineCount - 16) / this.scrollUpdate;
    }

    public void FixHighlightScrollSync()
    {
        this.currentNewlineCount = this.Methods.GetCurrentLineCount();
        // Captured before the update, so the branches below skip repositioning when the
        // highlighted line did not change.
        this.previousLinearlyHighlightedLine = (int)this.currentLinearlyHighlightedLine;
        this.currentLinearlyHighlightedLine = this.Methods.GetCurrentLinearlyHighlightedLineNumber();

        this.Scrollbar.value = this.currentNewlineCount <= 15 ? 0 // < 15 lines max, no need for scrolling
                                                             :   (this.currentLinearlyHighlightedLine - (15 - (this.currentLinearlyHighlightedLine == this.currentNewlineCount ? 0 : this.topLineVisualHotspot))) // The area where the scroller had to cap off due physically not being able to scroll anymore
                                                                    / ( this.currentNewlineCount - 15 ); // Divider

        if ((this.currentLinearlyHighlightedLine > (15 - this.topLineVisualHotspot) && this.currentLinearlyHighlightedLine < this.currentNewlineCount - this.topLineVisualHotspot) && !(this.previousLinearlyHighlightedLine == this.currentLinearlyHighlightedLine))
        {
            this.InputFieldSource.textComponent.rectTransform.anchoredPosition = new Vector2(this.InputFieldSource.textComponent.rectTransform.anchoredPosition.x, this.InputFieldSource.textComponent.rectTransform.anchoredPosition.y + this.scrollUpdate);
        }
        else if ((this.currentLinearlyHighlightedLine <= (15 - this.topLineVisualHotspot) && this.currentLinearlyHighlightedLine > 0f) && !(this.previousLinearlyHighlightedLine == this.currentLinearlyHighlightedLine))
        {
            this.InputFieldSource.textComponent.rectTransform.anchoredPosition = this.defaultAnchoredPosition;
        }
        else if ((this.currentLinearlyHighlightedLine + this.bottomLineVisualHotspot <= this.currentNewlineCount && this.currentLinearlyHighlightedLine <= this.currentNewlineCount) && !(this.previousLinearlyHighlightedLine == this.currentLinearlyHighlightedLine))
        {
            this.InputFieldSource.textComponent.rectTransform.anchoredPosition = new Vector2(0, this.getTotalAnchorPositionY());
        }
    }
}
