///
/// LoadPresetFileButtonHandler.cs
/// Gets included in CommandsClickAndCursorHandler.
///
/*
<map>
<node> Description
<node> This is basically a skeleton, making it still usable but unconnected or still uninitialized.
<end>
<node> Begin Execute()
<node>     Prints that the load preset file button was clicked.
<end>
*/
using UnityEngine;

/// <summary>
/// Click target for the load preset file button, resolved by CommandsClickAndCursorHandler; Execute
/// only logs a message.
/// </summary>
public class LoadPresetFileButtonHandler : MonoBehaviour, IButtonHandler
{
    public void Execute()
    {
        print("Load preset file button clicked!");
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
