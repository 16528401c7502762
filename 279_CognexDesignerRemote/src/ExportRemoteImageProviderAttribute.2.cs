using Cognex.Designer.Implementation.Framework;
using System;
using System.ComponentModel;
using System.Composition;

namespace Cognex.Designer.Remote
{
    /// <summary>Provides a tag to indicate that class should be exported as an IRemoteImageProvider</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ExportRemoteImageProviderAttribute : ExportAttribute
    {
    }
}
