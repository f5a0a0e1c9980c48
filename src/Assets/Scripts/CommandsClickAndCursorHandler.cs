///
/// CommandsClickAndCursorHandler.cs
/// Manages the clicking interactions and APIs of the commands of this program.
///
/*
<map>
<node> Description
<node> This is a big one, this handles the cursor changing when it enters an input field
<node> and during the holding of the mouse while it's inside the input field.
<node> Really, this was implemented because of the inefficiency on processing and rendering
     - of your typical mouse cursor. Useful, nonetheless.
<end>
<node> Begin Start()
<node>     Sets the cursor to the normal cursor texture and hot spot.
<node>     Instantiate the ButtonActionHandler (which is the Methods but under different name to allow
      - for for inheritance.
<end>
<node> Begin OnPointerEnter()
<node>     Set the boolean variable isInArea to true.
<node>     Sets the cursor with properties.
<end>
<node> Begin OnPointerExit()
<node>     Set the boolean variable isInArea to false.
<node>     Sets the cursor with properties.
<end>
<node> Begin OnPointerClick()
<node>     Execute whatever the class is set to. This is meant to be overriden, making it inheritance polymorphic.
<end>
<node> Begin OnPointerDown()
<node>     Set the holding bit to true.
<end>
<node> Begin OnPointerUp()
<node>     Set the holding bit to false.
<end>
<node> Begin Update()
<node>     Changes the cursor based on whether or not it's holding down or not.
<end>
<node> Begin InstantiateButtonActionHandler()
<node>     Instantiates the ButtonActionHandler to who it's ACTUALLY (instead of it being typecasted to the Methods),
      - getting it via as GameObject.FindGameObjectWithTag("PREDEFINED TAG").
<end>
*/
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Attached to each command button. It swaps the cursor on hover and press, and forwards clicks to
/// the IButtonHandler chosen by this object's name in InstantiateButtonActionHandler.
/// </summary>
public class CommandsClickAndCursorHandler : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler 
{
    private IButtonHandler ButtonActionHandler;
    private CursorMode cursorMode = CursorMode.Auto; // "Auto" for hardware, "ForceSoftware" for software

    // Boolean flags for sanitization of code responses and when to not respond (isHoldingDown = true -> if I don't set this,
    // then the holding state of the cursor will not be kept persistently)
    bool isHoldingDown = false;
    bool isInArea = false;

    private void Start()
    {
        // Every instance resets to the normal cursor when it starts.
        Cursor.SetCursor(Utilities.Constants.NormalCursorTexture, Utilities.Constants.NormalCursorHotSpot, this.cursorMode);
        this.InstantiateButtonActionHandler();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // isInArea gates Update, so the click or clicked cursor is only forced while the pointer
        // is over this object.
        this.isInArea = true;
        Cursor.SetCursor(Utilities.Constants.ClickCursorTexture, Utilities.Constants.ClickCursorHotSpot, this.cursorMode);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        this.isInArea = false;
        Cursor.SetCursor(Utilities.Constants.NormalCursorTexture, Utilities.Constants.NormalCursorHotSpot, this.cursorMode);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Delegates to whichever handler was resolved in Start from this object's name.
        this.ButtonActionHandler.Execute();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Down and Up only flip the flag; Update applies the cursor, so the pressed look lasts for
        // as long as the button is held.
        this.isHoldingDown = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        this.isHoldingDown = false;
    }

    private void Update()
    {
        // Set every frame while over the object: the clicked texture while held, otherwise the
        // click texture. Outside the area Update does nothing, leaving the normal cursor set by
        // OnPointerExit.
        if (this.isHoldingDown && this.isInArea)
        {
            Cursor.SetCursor(Utilities.Constants.ClickedCursorTexture, Utilities.Constants.ClickedCursorHotSpot, this.cursorMode);
        }
        else if(this.isInArea)
        {
            Cursor.SetCursor(Utilities.Constants.ClickCursorTexture, Utilities.Constants.ClickCursorHotSpot, this.cursorMode);
        }
    }

    private void InstantiateButtonActionHandler()
    {
        // The switch keys on the object name, but the lookup uses a tag. Two tags differ from
        // their names: "Go To Line Button" looks up "Go To Line", and "Notification Area Button"
        // looks up "Notification Button Area". Renaming either side means keeping both in step.
        switch (this.transform.name)
        {
            case "Play Button":
                this.ButtonActionHandler = GameObject.FindGameObjectWithTag("Play Button").GetComponent<PlayButtonHandler>();
                break;

            case "Pause Button":
                this.ButtonActionHandler = GameObject.FindGameObjectWithTag("Pause Button").GetComponent<PauseButtonHandler>();
                break;

            case "Stop Button":
                this.ButtonActionHandler = GameObject.FindGameObjectWithTag("Stop Button").GetComponent<StopButtonHandler>();
                break;

            case "Previous Button":
                this.ButtonActionHandler = GameObject.FindGameObjectWithTag("Previous Button").GetComponent<PreviousButtonHandler>();
                break;

            case "Next Button":
                this.ButtonActionHandler = GameObject.FindGameObjectWithTag("Next Button").GetComponent<NextButtonHandler>();
                break;

            case "Go To Line Button":
                this.ButtonActionHandler = GameObject.FindGameObjectWithTag("Go To Line").GetComponent<GoToLineButtonHandler>();
                break;

            case "Load Custom File Button":
                this.ButtonActionHandler = GameObject.FindGameObjectWithTag("Load Custom File Button")
                    .GetComponent<LoadCustomFileButtonHandler>();
                break;

            case "Load Preset File Button":
                this.ButtonActionHandler= GameObject.FindGameObjectWithTag("Load Preset File Button")
                    .GetComponent<LoadPresetFileButtonHandler>();
                break;

            case "Save to File Button":
                this.ButtonActionHandler= GameObject.FindGameObjectWithTag("Save to File Button")
                    .GetComponent<SaveToFileButtonHandler>();
                break;

            case "Credits Button":
                this.ButtonActionHandler= GameObject.FindGameObjectWithTag("Credits Button")
                    .GetComponent<CreditsButtonHandler>();
                break;

            case "Notification Area Button":
                this.ButtonActionHandler = GameObject.FindGameObjectWithTag("Notification Button Area")
                    .GetComponent<NotificationClickHandler>();
                break;


            // An unmatched name only logs, and ButtonActionHandler stays unset.
            default:
                print("NOT FOUND!");
                break;

        }
    }
}
