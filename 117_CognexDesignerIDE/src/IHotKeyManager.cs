namespace Cognex.Designer.IDE
{
    /// <summary>
    /// Runs the commands registered for the key combinations the user presses.
    /// </summary>
    public interface IHotKeyManager
    {
    }
}
