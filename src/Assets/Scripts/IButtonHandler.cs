///
/// IButtonHandler.cs
/// What every command's handler does when CommandsClickAndCursorHandler sees its command clicked.
///
public interface IButtonHandler
{
    /// <summary>
    /// Called on each click of its command; takes and returns nothing.
    /// </summary>
    void Execute();
}
