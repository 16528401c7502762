/*
 * Keeps a shared, reference-counted cache of image views, keyed by a URL built from the image's
 * reference id, and writes stored entries to streams. GetViewUrl copies a VisionPro image or image
 * record into Storage and links the calling source to that URL through customStyleLinks.
 * ReleaseView lowers the count and drops the view and its layer entries once nothing counts or
 * links it. When a source is relinked to a different view, UpdateStyle drops the old view if no
 * other source still points at it. Every access to Storage and customStyleLinks in this class
 * happens under styleLock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using Cognex.Designer.Remote.View;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Implementation.Web.Server;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
    [System.Composition.Shared]
    [System.Composition.Export(typeof(IViewStorageServer))]
    internal class ViewStorageServer : IViewStorageServer
    {
        private static readonly ILogger logger = LogManager.GetLogger("Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers.ViewStorageServer");
        /// <summary>
        /// Holds StorageView, ImageData and SvgData entries in one URL namespace; lookups cast to
        /// the expected kind, so asking for the wrong kind throws InvalidCastException.
        /// </summary>
        internal readonly Dictionary<string, object> Storage = new Dictionary<string, object>();
        private readonly IImageAccessLocker accessLocker;
        private readonly object styleLock = new object();
        /// <summary>
        /// Maps a source name to the view URL it last requested; a URL linked here stays in Storage
        /// even after its reference count reaches zero.
        /// </summary>
        private readonly Dictionary<string, string> customStyleLinks = new Dictionary<string, string>();

        [System.Composition.ImportingConstructor]
        public ViewStorageServer(IImageAccessLocker accessLocker)
        {
            this.accessLocker = accessLocker;
        }

        public ViewRecord GetViewRecord(string viewUrl)
        {
            lock (styleLock)
            {
                logger.Trace("Trying to obtain view record: " + viewUrl);
                if (!Storage.ContainsKey(viewUrl))
                {
                    // A missing view surfaces as HtmlException with status 404 rather than a
                    // dictionary error.
                    throw new HtmlException(404, "No Records Found for the given ViewID, ImageUri");
                }
                return ((StorageView)Storage[viewUrl]).GetViewRecord(Storage);
            }
        }

        public string GetViewUrl(string source, object image)
        {
            var isCogImage = image as ICogImage;
            var record = image as ICogRecord;

            if (isCogImage == null && record == null)
                throw new ArgumentException("ICogImage shouldn't be null.", "ImageData");

            // A record passes only when its Content is an image; a record wrapping anything else
            // is rejected before any caching or linking.
            if (record != null && !(record.Content is ICogImage))
                throw new NotSupportedException("Image format is not supported");

            // The URL depends only on the reference id, so requests resolving to the same id share
            // one Storage entry and one count.
            var refId = UniqueIdGenerator.GetRefId(image);
            string viewUrl = ConstantsInternal.URL_PREFIX + refId;

            string linkedUrl;
            lock (styleLock)
                linkedUrl = UpdateStyle(source, viewUrl);
            // A source asking again for the URL it is already linked to gets it back with no count
            // change; e.g. a second call from source A for image X changes nothing, while a call
            // from source B for X raises the count by one.
            if (!string.IsNullOrEmpty(linkedUrl))
                return linkedUrl;

            try
            {
                lock (styleLock)
                {
                    if (Storage.ContainsKey(viewUrl))
                    {
                        logger.Trace("Style data exists in the dictionary. Incrementing view ref count:" + viewUrl);
                        var sv = (StorageView)Storage[viewUrl];
                        sv.ReferenceCount = sv.ReferenceCount + 1;
                    }
                    else
                    {
                        logger.Trace("Starting transaction for caching image:" + viewUrl);
                        if (isCogImage != null)
                        {
                            var updateData = isCogImage as ICloneable;
                            if (updateData == null)
                                throw new ArgumentException("Unable to clone CogColorImage", "ImageData");

                            // The clone is taken while the access locker holds the caller's image,
                            // with 500 passed as the timeout argument, so Storage keeps a copy
                            // rather than the caller's object.
                            accessLocker.LockExecuteRelease(isCogImage, () =>
                            {
                                Storage.Add(viewUrl, new StorageView(viewUrl, source, updateData.Clone(), accessLocker));
                            }, 500);
                        }
                        else
                        {
                            accessLocker.LockExecuteRelease(record, () =>
                            {
                                // Records are deep-copied through CogSerializer instead of being
                                // cloned.
                                Storage.Add(viewUrl, new StorageView(viewUrl, source, CogSerializer.DeepCopyObject(record), accessLocker));
                            }, 500);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed; the caller still receives viewUrl even though
                // no entry may exist for it.
                logger.DebugException("", ex);
                lock (styleLock)
                {
                    string linked;
                    // Undo the link made by UpdateStyle only if the view never got stored and the
                    // link still points here, so a later request from this source is not
                    // short-circuited to a missing URL.
                    if (!Storage.ContainsKey(viewUrl) && customStyleLinks.TryGetValue(source, out linked) && string.Equals(linked, viewUrl))
                        customStyleLinks.Remove(source);
                }
            }
            return viewUrl;
        }

        public void ReleaseView(string viewUrl)
        {
            lock (styleLock)
            {
                if (!Storage.ContainsKey(viewUrl))
                {
                    return;
                }
                logger.Trace("Decrementing reference count for view " + viewUrl);
                var sv = (StorageView)Storage[viewUrl];
                var ref0 = sv.ReferenceCount;
                sv.ReferenceCount = ref0 - 1;

                // A view with references left stays; e.g. a count of 2 becomes 1 and nothing is
                // removed.
                if (sv.ReferenceCount != 0)
                {
                    return;
                }

                // A zero-count view still linked from some source stays, keeping its URL valid for
                // that source; UpdateStyle removes it when the link moves elsewhere.
                if (customStyleLinks.Values.Any(u => string.Equals(u, viewUrl)))
                {
                    return;
                }

                logger.Trace("Removing " + viewUrl);
                Storage.Remove(viewUrl);

                //remove all sub styles
                var sr = sv.GetViewRecord(Storage);
                // Layer entries named by the record's layer URLs are removed along with the view;
                // layers with a null Url have no entry to remove.
                foreach (var layer in sr.Layers.OfType<ILayer>().Where(l => l.Url != null))
                {
                    if (Storage.ContainsKey(layer.Url))
                    {
                        Storage.Remove(layer.Url);
                    }
                }
            }
        }

        public async Task WriteImageToStreamAsync(string imageUrl, Stream steam, CancellationToken token, int expectedwidth, int expectedheight, Int32Rect cropSize)
        {
            // The ImageData is looked up under styleLock on a pool task, then written to the
            // stream outside the lock.
            await (await this.GetView(imageUrl, token)).WriteAsync(steam, token, expectedwidth, expectedheight, cropSize);
        }

        public async Task WriteSvgToStreamAsync(string svgUrl, Stream steam, CancellationToken token, double scale, int rotation, bool styleOnly, bool excludeStyle)
        {
            await (await this.GetSvg(svgUrl, token)).WriteAsync(steam, token, scale, rotation, styleOnly, excludeStyle);
        }

        /// <summary>
        /// Removes a view and its layer entries regardless of reference count. Its only caller is
        /// UpdateStyle, which already holds styleLock; the second lock succeeds because Monitor
        /// locks are reentrant.
        /// </summary>
        private void RemoveAllLayers(string layerViewUrl)
        {
            lock (styleLock)
            {
                if (!Storage.ContainsKey(layerViewUrl))
                {
                    return;
                }
                logger.Trace("Removing View Record for " + layerViewUrl);
                var sv = (StorageView)Storage[layerViewUrl];
                Storage.Remove(layerViewUrl);
                foreach (var oldRecord in sv.GetViewRecord(Storage).Layers.OfType<ILayer>().Where(l => l.Url != null))
                {
                    if (Storage.ContainsKey(oldRecord.Url))
                    {
                        Storage.Remove(oldRecord.Url);
                    }
                }
            }
        }

        private Task<ImageData> GetView(string viewUrl, CancellationToken token)
        {
            // The token only stops the lookup from starting; a missing URL faults the task with
            // HtmlException 404, and an entry of another kind fails the cast.
            return Task.Factory.StartNew(() =>
            {
                lock (styleLock)
                {
                    logger.Trace("Looking for " + viewUrl);
                    if (!Storage.ContainsKey(viewUrl))
                        throw new HtmlException(404, "No View Records Found for the given ViewID, ImageUri");
                    return (ImageData)Storage[viewUrl];
                }
            }, token);
        }

        private Task<SvgData> GetSvg(string svgUrl, CancellationToken token)
        {
            return Task.Factory.StartNew(() =>
            {
                lock (styleLock)
                {
                    logger.Trace("Looking for Svg: " + svgUrl);
                    if (!Storage.ContainsKey(svgUrl))
                        throw new HtmlException(404, "No View Records Found for the given Svg");
                    return (SvgData)Storage[svgUrl];
                }
            }, token);
        }

        /// <summary>
        /// Callers must hold styleLock. Returns newStyle when the key is already linked to it;
        /// otherwise it records the new link and returns null so the caller stores or counts the
        /// view.
        /// </summary>
        private string UpdateStyle(string styleKeyName, string newStyle)
        {
            if (customStyleLinks.ContainsKey(styleKeyName))
            {
                var savedStyle = customStyleLinks[styleKeyName];
                if (string.Equals(newStyle, savedStyle))
                {
                    return newStyle;
                }

                customStyleLinks[styleKeyName] = newStyle;

                //If the previously saved style is not referenced by any styles, remove it from the storage
                if (customStyleLinks.Values.Any(u => string.Equals(u, savedStyle)) == false)
                {
                    RemoveAllLayers(savedStyle);
                }
                return null;
            }
            else
            {
                customStyleLinks.Add(styleKeyName, newStyle);
                return null;
            }
        }
    }
}
