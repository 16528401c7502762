using System.Collections.Generic;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Core.Tags.Internal
{
    /// <summary>
    /// A tag whose value the application keeps in memory, stored with the project.
    /// </summary>
    public interface IMemoryTag : ITag, IProjectComponent
    {
        string Address { get; set; }

        string Comment { get; set; }

        string DataTypeId { get; set; }

        object DefaultValue { get; set; }

        bool IsPersistent { get; set; }

        bool IsTagReadOnly { get; set; }

        bool IsEditable { get; }

        Dictionary<string, object> Extensions { get; set; }

        string Path { get; set; }

        string SelectedPath { get; set; }

        IMemoryTagSource Source { get; }

        object GetExtension(TagExtensionField field);

        void SetExtension(TagExtensionField field, object value);

        void Connect();

        void Disconnect();
    }
}
