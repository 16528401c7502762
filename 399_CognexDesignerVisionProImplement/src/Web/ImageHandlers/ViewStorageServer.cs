/*
 * Keeps copies of images or image records in a URL-keyed store, hands out "image/…" URLs for them
 * and later streams the stored data back as image or SVG content. GetViewUrl copies the input and
 * stores it once per URL, counting repeat requests from other sources. sourceUrls remembers the
 * URL each source last got, so when a source moves on to a new image its old view is removed if no
 * other source still points at it. ReleaseView lowers the count and drops a view, with its layer
 * entries, once the count is zero and no source links to it. Every method here reads or changes
 * Storage and sourceUrls only while holding syncRoot.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.VisionPro.Implementation.Web.Server;
using Cognex.Designer.Remote.View;

namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
    using Web;

    [Export(typeof(IViewStorageServer))]
    [System.Composition.Shared]
    internal class ViewStorageServer : IViewStorageServer
    {
        private static readonly ILogger LOGGER = LogManager.GetLogger(typeof(ViewStorageServer).FullName);

        /// <summary>
        /// Holds StorageView entries keyed by their URL, plus entries keyed by layer URLs; the
        /// fetch methods cast these values to ImageData or SvgData.
        /// </summary>
        internal readonly Dictionary<string, object> Storage = new Dictionary<string, object>();

        private readonly IImageAccessLocker imageAccessLocker;

        private readonly object syncRoot = new object();

        /// <summary>
        /// Maps a source to the URL it was last given; a view whose URL appears here is kept even
        /// when its count reaches zero.
        /// </summary>
        private readonly Dictionary<string, string> sourceUrls = new Dictionary<string, string>();

        [ImportingConstructor]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ViewStorageServer(IImageAccessLocker accessLocker)
        {
            this.imageAccessLocker = accessLocker;
        }

        public ViewRecord GetViewRecord(string viewUrl)
        {
            lock (this.syncRoot)
            {
                LOGGER.Trace("Fetching user view object with url " + viewUrl);
                // An unknown URL is reported as an HTML 404, not as a missing key.
                if (!this.Storage.ContainsKey(viewUrl)) throw new HtmlException(404, "Image not found");
                var storageView = (StorageView)this.Storage[viewUrl];
                // The record is built with Storage passed in, and the release and remove paths use
                // the same record to find the layer URLs to delete.
                return storageView.GetViewRecord(this.Storage);
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public string GetViewUrl(string source, object image)
        {
            var cogImage = image as ICogImage;
            var record = image as ICogRecord;
            if (cogImage == null && record == null)
            {
                throw new ArgumentException("Image must be an ICogImage or an ICogRecord", "image");
            }
            // Records are accepted only when their Content is an ICogImage.
            if (record != null && !(record.Content is ICogImage))
            {
                throw new NotSupportedException("Currently only image view records are permitted");
            }

            var id = UniqueIdGenerator.GetRefId(image);
            // The URL comes from the id, so requests that yield the same id share one stored view.
            var urlDefinition = "image/" + id.ToString("N");
            string existingUrl;
            // When this source already maps to this URL the call returns at once and does not
            // raise the reference count, so repeat requests from one source count once.
            lock (this.syncRoot)
                existingUrl = this.UpdateSourceUrl(source, urlDefinition);
            if (!string.IsNullOrEmpty(existingUrl))
            {
                return existingUrl;
            }

            #pragma warning disable S108 // Nested blocks of code should not be left empty
            try
            {
                lock (this.syncRoot)
                {
                    // Another source already stored this view, so only its count goes up and no
                    // new copy is made.
                    if (this.Storage.ContainsKey(urlDefinition))
                    {
                        LOGGER.Trace("Reusing user view object with url " + urlDefinition);
                        //Currently multiple instances of the image definition url may exist
                        ((StorageView)this.Storage[urlDefinition]).ReferenceCount++;
                    }
                    else
                    {
                        LOGGER.Trace("Creating new user view object with url " + urlDefinition);
                        if (cogImage != null)
                        {
                            var copy = cogImage as ICloneable;
                            if (copy != null)
                            {
                                // The clone and the Add both run inside the access locker's
                                // callback for the image, so the stored view holds its own copy
                                // rather than the caller's image.
                                this.imageAccessLocker.LockExecuteRelease(image, () => this.Storage.Add(urlDefinition, new StorageView(urlDefinition, source, copy.Clone(), this.imageAccessLocker)), 500);
                            }
                            else
                            {
                                throw new ArgumentException("Image type must be ICloneable", "image");    
                            }
                        }
                        else
                        {
                            // A record is deep-copied through CogSerializer instead of cloned,
                            // then stored the same way.
                            this.imageAccessLocker.LockExecuteRelease(record, () => this.Storage.Add(urlDefinition, new StorageView(urlDefinition, source, CogSerializer.DeepCopyObject(record), this.imageAccessLocker)), 500);
                        }
                    }
                }
                #pragma warning restore S108 // Nested blocks of code should not be left empty
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and the URL is still returned even if
                // nothing was stored; a later GetViewRecord on it then gets a 404.
                LOGGER.DebugException("Exception creating imageView url for object", ex);
                lock (this.syncRoot)
                {
                    string linked;
                    // Undoing the source link only when nothing was stored and the source still
                    // points here means the next call for this source passes the early return and
                    // tries to create the view again.
                    if (!this.Storage.ContainsKey(urlDefinition) && this.sourceUrls.TryGetValue(source, out linked) && string.Equals(linked, urlDefinition))
                        this.sourceUrls.Remove(source);
                }
            }
            return urlDefinition;
        }

        public void ReleaseView(string viewUrl)
        {
            lock (this.syncRoot)
            {
                if (!this.Storage.ContainsKey(viewUrl)) return;
                
                LOGGER.Trace("Releasing view with url " + viewUrl);
                var image = (StorageView)this.Storage[viewUrl];
                // For example, with a count of 2 one release leaves 1 and returns here, keeping
                // the view.
                image.ReferenceCount--;

                if (image.ReferenceCount != 0) return;

                //Keep the view while a source still refers to its url
                if (this.sourceUrls.Values.Any(u => string.Equals(u, viewUrl))) return;

                LOGGER.Trace("Removing released view with url " + viewUrl);
                // The view's layer entries are removed with it, each only if still present in
                // Storage.
                this.Storage.Remove(viewUrl);

                //Remove any layers of the view
                foreach (var layer in image.GetViewRecord(this.Storage).Layers.OfType<ILayer>().Where(l => l.Url != null))
                {
                    if (!this.Storage.ContainsKey(layer.Url))
                    {
                        continue;
                    }

                    this.Storage.Remove(layer.Url);
                }
            }
        }

        public async Task WriteImageToStreamAsync(string imageUrl, Stream steam, CancellationToken token, int expectedwidth, int expectedheight, Int32Rect cropSize)
        {
            // The lookup runs on a task started with the token, so a token that is already
            // cancelled gives a cancelled task before any data is written.
            var imageData = await this.GetImageDataAsync(imageUrl, token);
            await imageData.WriteAsync(steam, token, expectedwidth, expectedheight, cropSize);
        }

        public async Task WriteSvgToStreamAsync(string svgUrl, Stream steam, CancellationToken token, double scale, int rotation, bool styleOnly, bool excludeStyle)
        {
            var svgData = await this.GetSvgDataAsync(svgUrl, token);
            await svgData.WriteAsync(steam, token, scale, rotation, styleOnly, excludeStyle);
        }

        /// <summary>
        /// Removes the view and its layers no matter what its reference count is; it is reached
        /// from UpdateSourceUrl while syncRoot is already held, which works because Monitor locks
        /// can be taken again by the same thread.
        /// </summary>
        private void RemoveView(string a)
        {
            lock (this.syncRoot)
            {
                LOGGER.Trace("Removing view with key " + a);
                if (!this.Storage.ContainsKey(a))
                {
                    return;
                }
                
                //Remove the main view
                var view = (StorageView)this.Storage[a];
                this.Storage.Remove(a);

                //Remove any layers of the view
                foreach (var layer in view.GetViewRecord(this.Storage).Layers.OfType<ILayer>().Where(l => l.Url != null))
                {
                    if (!this.Storage.ContainsKey(layer.Url))
                    {
                        continue;
                    }
                    
                    this.Storage.Remove(layer.Url);
                }
            }
        }

        private Task<ImageData> GetImageDataAsync(string a, CancellationToken b)
        {
            return Task.Factory.StartNew(() =>
            {
                lock (this.syncRoot)
                {
                    LOGGER.Trace("Fetching ImageData view of view " + a);
                    if (!this.Storage.ContainsKey(a)) throw new HtmlException(404, "Image not found");
                    // The entry is cast without a check, so a stored value of another type throws
                    // InvalidCastException rather than a 404.
                    return (ImageData)this.Storage[a];
                }
            }, b);
        }

        private Task<SvgData> GetSvgDataAsync(string a, CancellationToken b)
        {
            return Task.Factory.StartNew(() =>
            {
                lock (this.syncRoot)
                {
                    LOGGER.Trace("Fetching SVG view of view " + a);
                    if (!this.Storage.ContainsKey(a)) throw new HtmlException(404, "Image not found");
                    return (SvgData)this.Storage[a];
                }
            }, b);
        }

        /// <summary>
        /// Returns the URL only when the source already points at it; otherwise it records the new
        /// link and returns null so the caller goes on to store the view.
        /// </summary>
        private string UpdateSourceUrl(string a, string b)
        {
            if (this.sourceUrls.ContainsKey(a))
            {
                var previousUrl = this.sourceUrls[a];
                if (string.Equals(b, previousUrl))
                {
                    return b;
                }

                this.sourceUrls[a] = b;

                //If no other views are sharing the url, then destory the view and clean up resources
                if (!this.sourceUrls.Values.Any(u => string.Equals(u, previousUrl)))
                {
                    this.RemoveView(previousUrl);
                }
            }
            else
            {
                this.sourceUrls.Add(a, b);
            }
            return null;
        }
    }
}
