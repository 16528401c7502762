namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// One argument message of the sensor's "argumentMessages" resource, as the provider reads it
    /// from JSON. Written for this project: no part holds it, and no caller reads a field of it
    /// yet, so it carries none (the JSON reader skips the fields it does not know).
    /// </summary>
    internal class PropertySheetArgumentMessage
    {
    }
}
