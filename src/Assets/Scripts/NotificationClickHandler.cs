///
/// NotificationClickHandler.cs
/// Gets included in CommandsClickAndCursorHandler.
///
/*
<map>
<node> Description
<node> This is basically a skeleton, making it still usable but unconnected or still uninitialized.
<node> I am aware that the play and pause button description is same as this, but I still don't believe I'm finished
<node>     implementing these stuffs.
<end>
<node> Begin Execute()
<node>     This will be, theoretically, called whenever the user clicks the notification area in the GUI.
<end>
*/
using UnityEngine;

/// <summary>
/// Click target for the notification area, resolved by CommandsClickAndCursorHandler from
/// "Notification Area Button"; Execute only logs.
/// </summary>
public class NotificationClickHandler : MonoBehaviour, IButtonHandler
{
    public void Execute()
    {
        print("Notification area was clicked!");
    }

    void Start()
    {

    }
}
