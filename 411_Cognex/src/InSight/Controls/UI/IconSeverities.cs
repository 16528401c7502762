namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// The severity an error or warning icon of a panel stands for (OkayCancelPanel's
    /// OkayWarningProviderSeverity and OkErrorProviderSeverity); None: no message of that kind.
    /// </summary>
    public enum IconSeverities
    {
        None
    }
}
