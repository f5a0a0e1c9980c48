///
/// StopButtonHandler.cs
/// Handles any operations or actions done when the user clicks the stop button.
///
/*
<map>
<node> Description
<node> This is basically a skeleton, making it still usable but unconnected or still uninitialized.
<node> I am aware that the play and pause button description is same as this,
<node>     but I still don't believe I'm finished implementing these stuffs.
<end>
<node> Begin Execute()
<node>     Prints that the stop button was clicked.
<end>
*/
using UnityEngine;

/// <summary>
/// Click target for the stop button, resolved by CommandsClickAndCursorHandler; Execute only logs a
/// message.
/// </summary>
public class StopButtonHandler : MonoBehaviour, IButtonHandler
{
    public void Execute()
    {
        print("Stop button clicked!");
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
