namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    /// <summary>
    /// The view models' base with property change notification: part 410's NotifyObject under the name this library uses.
    /// </summary>
    public class NotifyObject : Iceberg.ViewModel.NotifyObject
    {
    }
}
