namespace Cognex.InSight.Opc.Controls
{
    /// <summary>
    /// The OK/Cancel button panel of the OPC dialogs (the sensor and tag editors).
    /// </summary>
    public class OkCancelPanel : Cognex.InSight.Controls.Edit.OkCancelPanel
    {
    }
}
