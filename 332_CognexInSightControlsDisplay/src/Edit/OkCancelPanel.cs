namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// The OK/Cancel button panel of the older dialogs (their designers name it here): the panel of
    /// Cognex.InSight.Controls.UI with the same OK, Cancel and message properties.
    /// </summary>
    public class OkCancelPanel : Cognex.InSight.Controls.UI.OkayCancelPanel
    {
    }
}
