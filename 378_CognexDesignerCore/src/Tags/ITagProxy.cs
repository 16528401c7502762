using System;

namespace Cognex.Designer.Core.Tags
{
    /// <summary>
    /// Stands for a tag by its handle, so the tag can be replaced or reconnected under it.
    /// </summary>
    public interface ITagProxy
    {
        event EventHandler Connected;

        event EventHandler Disconnected;

        event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        Handle SourceHandle { get; set; }

        bool IsConnected { get; }

        bool IsReadOnly { get; }

        Type Type { get; }

        ITag Source { get; set; }

        object Value { get; set; }
    }
}
