namespace Cognex.VisionPro.Implementation.ViewModels
{
    /// <summary>
    /// The tool edit controls' view-model base (property change notification, SetBackingField):
    /// part 145's NotifyObject under the name these controls use.
    /// </summary>
    public abstract class CogViewModelBase : Cognex.VisionProUI.Controls.Internal.ViewModels.NotifyObject
    {
    }
}
