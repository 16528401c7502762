using System.ComponentModel;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <remarks>
    /// The value propagation monitor of the UI liaisons, whose properties are reached through property descriptors.
    /// </remarks>
    public class UiValuePropagationMonitor : ValuePropagationMonitor
    {
        internal UiValuePropagationMonitor() { }

        internal void OnPropertyValueChanged(PropertyDescriptor property)
        {
            OnChanged(property, SfPropertyValue);
        }
    }
}
