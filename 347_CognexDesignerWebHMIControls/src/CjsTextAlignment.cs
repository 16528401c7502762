namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// A control's text alignment (no part holds it): only the members its callers name.
    /// </summary>
    public enum CjsTextAlignment
    {
        Left,
        Center
    }
}
