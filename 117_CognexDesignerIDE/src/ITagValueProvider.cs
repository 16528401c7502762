using System;
using System.Collections.Generic;

namespace Cognex.Designer.IDE
{
    /// <summary>
    /// Abstracts the device to the extent that it provides values that can be read.
    /// Specifically it is used to display tag values.
    /// </summary>
    public interface ITagValueProvider
    {
        /// <summary>
        /// Provide information if the <see cref="ITagValueProvider"/> supports the <see cref="TagValueChanged"/> event.
        /// </summary>
        bool NotifiesValueChange { get; }

        /// <summary>
        /// Raised only when NotifiesValueChange is true; the argument carries the paths whose
        /// values changed.
        /// </summary>
        event EventHandler<IEnumerable<string>> TagValueChanged;


        object GetTagValue(string path);
        void SetTagValue(string path, object value);
    }

}
