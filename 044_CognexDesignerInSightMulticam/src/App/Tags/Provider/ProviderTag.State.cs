using System;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.InSight;
using Cognex.Diagnostics.Logging;

namespace App.Tags.Provider
{
    /// <summary>
    /// The state of a camera device's tag: the value provider it reads and writes through, the
    /// camera-qualified name it is read under, its data type and whether it is read-only. The tag
    /// belongs to its device.
    /// </summary>
    internal partial class ProviderTag
    {
        private static readonly ILogger logger;

        private readonly ITagValueProvider tagValueProvider;
        private readonly string configuredTagName;
        private readonly Type valueType;
        private readonly bool readOnlyFlag;

        public ProviderTag(ITagValueProvider tagValueProvider, ISpreadsheetExecutionDevice device, string tagName, Type valueType, bool readOnly)
            : base(device)
        {
            this.tagValueProvider = tagValueProvider;
            configuredTagName = tagName;
            this.valueType = valueType;
            readOnlyFlag = readOnly;
        }
    }
}
