using System;
using System.Composition;
using Cognex.Designer.Remote.Interfaces;

namespace Cognex.Designer.Remote
{
    /// <summary>
    /// Attribute is used for exporting <see cref="IRemoteImageProvider"/> implementations.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ExportRemoteImageProviderAttribute : ExportAttribute
    {
    }
}
