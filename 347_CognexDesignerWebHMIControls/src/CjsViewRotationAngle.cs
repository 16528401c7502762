namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// The display's rotation choices (no part holds it); its callers name no member, only the type
    /// (the editor's choice list and the script type definitions).
    /// </summary>
    public enum CjsViewRotationAngle
    {
    }
}
