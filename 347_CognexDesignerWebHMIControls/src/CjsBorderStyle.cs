namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// A control's border style (no part holds it): only the member its callers name.
    /// </summary>
    public enum CjsBorderStyle
    {
        None
    }
}
