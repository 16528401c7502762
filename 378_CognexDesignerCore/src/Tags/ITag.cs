using System;

namespace Cognex.Designer.Core.Tags
{
    /// <summary>
    /// A named value of the application that can be read, written and watched.
    /// </summary>
    public interface ITag : IApplicationComponent
    {
        event EventHandler Disconnected;

        event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        TagCategory Category { get; set; }

        bool IsConnected { get; }

        bool IsReadOnly { get; }

        bool IsObsolete { get; }

        string ObsoleteInfo { get; }

        IApplicationComponent Owner { get; }

        Type DataType { get; }

        ITagProxy CreateProxy();

        object GetValue();

        void SetValue(object value);
    }
}
