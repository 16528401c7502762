namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// The unit of a control's corner radius (no part holds it); its callers name no member.
    /// </summary>
    public enum CjsCornerRadiusUnit
    {
    }
}
