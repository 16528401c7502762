namespace Cognex.Telvaren.Drawing
{
    /// <summary>
    /// Keys that are not characters, by their virtual key codes, as a TelvarenKeystroke carries them.
    /// </summary>
    public enum TelvarenKeys
    {
        None = 0,
        Enter = 13,
        Escape = 27,
        Left = 37,
        Up = 38,
        Right = 39,
        Down = 40,
    }
}
