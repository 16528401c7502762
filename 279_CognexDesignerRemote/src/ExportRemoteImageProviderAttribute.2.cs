using System;
using System.ComponentModel;
using System.Composition;

namespace Cognex.Designer.Remote
{
    /// <summary>Provides a tag to indicate that class should be exported as an IRemoteImageProvider</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ExportRemoteImageProviderAttribute : ExportAttribute
    {
        /// <summary>Exports the class as the IRemoteImageRefConverter of the content type named.</summary>
        public ExportRemoteImageProviderAttribute(string contentType) : base(contentType, typeof(IRemoteImageRefConverter))
        {
        }
    }
}
