using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    /// <summary>
    /// The view models' base with property change notification: part 410's NotifyObject under the name this library uses.
    /// </summary>
    public class NotifyObject : Iceberg.ViewModel.NotifyObject
    {
        /// <summary>Stores value in field and raises PropertyChanged when it differs; true where it changed.</summary>
        protected bool SetBackingField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            return Set(ref field, value, propertyName);
        }
    }
}
