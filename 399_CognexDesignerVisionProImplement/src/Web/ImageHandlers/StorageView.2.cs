/*
 * Describes one cloned VisionPro object, either a record or a bare image, as a ViewRecord with a
 * viewport, an image layer and a graphics layer. The record is built lazily on the first
 * GetViewRecord call and cached. While it is built, the image's pixel access is registered in the
 * caller's storage dictionary under the image URL, which is derived from the image object's
 * reference id. ReferenceCount starts at 1, and nothing in this class changes it afterwards.
 */
namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
    using System;
    using System.Collections.Generic;
    using Cognex.Designer.Remote.View;
    using Cognex.Designer.VisionPro.Common;
    using Cognex.Designer.VisionPro.Common.Web.Internal;
    using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts;
    using Cognex.Designer.VisionPro.Implementation.Web.Server;
    using Cognex.Designer.VisionPro.Interfaces;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Blob;

    internal sealed class StorageView : IDisposable
    {
        #region Fields

        /// <summary>
        /// Holds the cached result of CreateViewRecord and stays null until GetViewRecord is first
        /// called.
        /// </summary>
        private ViewRecord viewRecord;
        internal readonly object Cloned;
        private readonly IImageAccessLocker imageAccessLocker;
        private readonly string source;
        private readonly string url;
        private ulong referenceCount;

        #endregion

        #region Constructors and Destructors

        public StorageView(string url, string source, object cloned, IImageAccessLocker imageAccessLocker)
        {
            this.url = url;
            this.source = source;
            this.Cloned = cloned;
            this.ReferenceCount = 1;
            this.imageAccessLocker = imageAccessLocker;
        }

        #endregion

        #region Public Properties

        public ulong ReferenceCount
        {
            get { return this.referenceCount; }

            set { this.referenceCount = value; }
        }

        #endregion

        #region Public Methods and Operators

        public void Dispose()
        {
        }

        public ViewRecord GetViewRecord(Dictionary<string, object> storage)
        {
            // The record is built only once, so storage entries are added only on the first call.
            // Later calls return the same instance and ignore whatever storage dictionary they
            // pass.
            var result = this.viewRecord ?? (this.viewRecord = this.CreateViewRecord(storage));

            return result;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The first writer wins: a key that is already present keeps its original value. This also
        /// avoids the ArgumentException that Dictionary.Add throws on a duplicate key.
        /// </summary>
        private void SafeAdd(Dictionary<string, object> storage, string url, object record)
        {
            if (storage.ContainsKey(url))
            {
                return;
            }

            storage.Add(url, record);
        }

        private GraphicsLayer CreateGraphicsLayer(ICogRecord data, Dictionary<string, object> storage)
        {
            // A bare image has no record, so it gets an empty layer with null graphics and an
            // empty URL. The view therefore always has exactly two layers.
            if (data == null)
            {
                return new GraphicsLayer { Graphics = null, Url = string.Empty };
            }

            var j = new JsonData(data);
            var layer = new GraphicsLayer();

            layer.Graphics = j.Graphics;

            layer.Url = string.Empty;
            layer.Transform = null;

            return layer;
        }

        private Image CreateImage(ICogImage data, Dictionary<string, object> storage)
        {
            // Only Height, Width and Url come from the image; every other property is a fixed
            // value. Because GetRefId returns the same Guid for the same object, repeated views of
            // one image produce the same URL.
            var image = new Image
                            {
                                Height = data.Height,
                                Width = data.Width,
                                AcquisitionInfo = new CjsAcquisitionInfo { AcquisitionDuration = 1, AcquisitionTimestamp = 1 },
                                BitsPerPixel = 8,
                                IsFrozen = true,
                                Id = 1,
                                ImageFormat = ImageFormat.BMP,
                                IsColor = true,
                                IsReadOnly = true,
                                Url = HttpHandlerHelper.ActualImageUrl + data.GetRefId()
                            };

            // Maps the URL to an ImageData so a later request for that URL can find the image.
            // With SafeAdd, a second view of the same image object reuses the first entry.
            this.SafeAdd(storage, image.Url, new ImageData(data, this.imageAccessLocker));

            return image;
        }

        private ImageLayer CreateImageLayer(ICogImage data, Dictionary<string, object> storage)
        {
            // The layer takes its size and URL from the image it wraps, so layer and image always
            // agree.
            var layer = new ImageLayer { Image = this.CreateImage(data, storage) };
            layer.Height = layer.Image.Height;
            layer.Width = layer.Image.Width;
            layer.Mask = null;
            layer.Transform = null;
            layer.Url = layer.Image.Url;

            return layer;
        }

        private ViewPort CreateViewport(ICogImage img)
        {
            var viewPort = new ViewPort { Height = img.Height, Width = img.Width };

            return viewPort;
        }

        private ViewRecord CreateViewRecord(Dictionary<string, object> storage)
        {
            var view = new ViewRecord();
            var layers = new List<object>();
            view.Source = this.source;
            view.Url = this.url;
            // Cloned may be a record that carries the image in Content, or a bare image. A record
            // takes precedence: if it is one, its content replaces the direct cast.
            var cloned = this.Cloned as ICogRecord;
            var data = this.Cloned as ICogImage;

            if (cloned != null)
            {
                data = cloned.Content as ICogImage;
            }

            view.Viewport = this.CreateViewport(data);
            // The image layer is added before the graphics layer, so graphics sit above the image.
            // The record, or null for a bare image, decides the graphics.
            layers.Add(this.CreateImageLayer(data, storage));
            layers.Add(this.CreateGraphicsLayer(cloned, storage));

            view.Layers = layers.ToArray();

            return view;
        }

        #endregion
    }
}
