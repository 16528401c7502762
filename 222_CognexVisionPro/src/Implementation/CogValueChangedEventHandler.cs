namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// Handles the value change of a numeric control (see CogValueChangedEventArgs).
    /// </summary>
    public delegate void CogValueChangedEventHandler(object sender, CogValueChangedEventArgs e);
}
