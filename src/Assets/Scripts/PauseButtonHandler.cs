///
/// PauseButtonHandler.cs
/// Handles any operations or actions done when the user clicks the pause button.
///
/*
<map>
<node> Description
<node> This is basically a skeleton, making it still usable but unconnected or still uninitialized.
<node> I am aware that the play button description is same as this, but I still don't believe I'm finished
<node>     implementing these stuffs.
<end>
<node> Begin Execute()
<node>     Prints that the pause button was clicked.
<end>
*/
using UnityEngine;

/// <summary>
/// Click target for the pause button, resolved by CommandsClickAndCursorHandler; Execute only logs
/// a message.
/// </summary>
public class PauseButtonHandler : MonoBehaviour, IButtonHandler
{
    public void Execute()
    {
        print("Pause button clicked!");
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
