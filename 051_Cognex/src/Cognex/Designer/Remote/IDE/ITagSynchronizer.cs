/*
 * Declares a tag value provider with a local-change notification, a settable update callback, and
 * start, stop and single-sync operations.
 */
using Cognex.Designer.IDE;
using System;

namespace Cognex.Designer.Remote.IDE
{
    public interface ITagSynchronizer : ITagValueProvider
    {
        void LocalTagChangedInEmbeddedBrowser(string tagName, object newValue);
        Action<string, Object> UpdateLocalTagCallback { get; set; }
        void Start();
        void Stop();
        void SyncOnce();
    }
}
