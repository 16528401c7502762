using System;

namespace Cognex.Designer.Core.Tags.Internal
{
    /// <summary>
    /// Where a memory tag's value comes from.
    /// </summary>
    public interface IMemoryTagSource
    {
        event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        bool IsConnected { get; }

        IMemoryTag Owner { get; set; }

        object GetValue();

        void SetValue(object value);
    }
}
