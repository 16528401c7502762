/*
 * Shows a single image file as a component with one "ImageOnly" view. The constructor reads the
 * file's bitmap headers to fill the native image configuration, and that configuration also
 * becomes the working one. Setting ImageConfiguration to a different value calls RefreshImage,
 * which rebuilds Result from the local file, the cache path and the configuration's bounds and
 * size, then raises ResultChanged. A failed load is recorded in ErrorWhileLoadingImage instead of
 * being thrown. GetService hands out the viewer itself for the image configuration and zoom/pan
 * services, and an "Image" property descriptor exposes Result.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.IO;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    public partial class TelvarenImageViewer : TelvarenComponentBase, ITelvarenViewService, ITelvarenServiceProvider, ITelvarenUIDocumentService, ITelvarenZoomPanSettingsService, ITelvarenImageConfigureService
    {
        /// <summary>
        /// Built on the first read of UIDocuments; null means not yet created.
        /// </summary>
        private ITelvarenUIDocument[] _uiDocuments;
        /// <summary>
        /// Its Notify event is routed to Invoker_Notify, which calls the handler carried in a
        /// NotifyEventArgs.
        /// </summary>
        private TelvarenEventNotifier _invoker;

        #region Properties needed for serialization

        private TelvarenImageConfiguration _nativeImageConfiguration;

        private TelvarenImageConfiguration _imageConfiguration;

        /// <summary>
        /// User provided value. Cache file for this image will be stored at this location
        /// </summary>
        readonly string _filePathForCache;

        /// <summary>
        /// Local job file path
        /// </summary>
        readonly string _localFilePath;

        private static ITelvarenImage __lastImage;
        private static int __lastImageHashCode;

        #endregion

        /// <summary>
        /// Static, so the combined collection is built once from the base properties plus
        /// __propertyDescriptors, and every viewer returns that same object.
        /// </summary>
        private static TelvarenPropertyDescriptorCollection __properties;

        #region Generic ImageViewer tool implementation
        public override PropertyDescriptorCollection GetProperties()
        {
            if (__properties == null)
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), TelvarenImageViewer.__propertyDescriptors);
            return __properties;
        }

        public TelvarenImageViewer(string localFilePath, string filePathForCache)
            : base("ImageViewer", "ImageViewer", "ImageViewer")
        {
            _localFilePath = localFilePath;
            _filePathForCache = filePathForCache;

            // File.Open throws if the file is missing or unreadable, so construction fails instead
            // of producing a viewer without a configuration.
            using (Stream file = File.Open(_localFilePath, FileMode.Open, FileAccess.Read))
            {
                BinaryReader reader = new BinaryReader(file);

                TelvarenNativeMethods.BITMAPFILEHEADER bitmapFileHeader = new TelvarenNativeMethods.BITMAPFILEHEADER();
                TelvarenNativeMethods.BITMAPINFO bitmapInfo = new TelvarenNativeMethods.BITMAPINFO();

                // The file header must be read first so the reader is positioned at the info
                // header.
                bitmapFileHeader.Read(reader);
                bitmapInfo.Read(reader);

                _nativeImageConfiguration.ImageQuality = TelvarenImageQuality.Auto;
                _nativeImageConfiguration.Orientation = TelvarenCoordinateOrientation.UL;
                _nativeImageConfiguration.PixelFormat = bitmapInfo.PixelFormat;
                // The absolute height is used because a negative biHeight marks a top-down bitmap:
                // a 640 by -480 header gives a size of 640 by 480.
                _nativeImageConfiguration.Size = new TelvarenVector2(bitmapInfo.bmiHeader.biWidth, Math.Abs(bitmapInfo.bmiHeader.biHeight));
                // The bounds start half a pixel before the origin at -0.5, -0.5, with the image's
                // width and height.
                _nativeImageConfiguration.ValidBounds = new TelvarenRectangleF(-0.5f, -0.5f, bitmapInfo.bmiHeader.biWidth, Math.Abs(bitmapInfo.bmiHeader.biHeight));

                // The working configuration starts equal to the native one, so a first
                // ImageConfiguration assignment with that same value does nothing.
                _imageConfiguration = this._nativeImageConfiguration;
            }

            _invoker = new TelvarenEventNotifier();
            _invoker.Notify += Invoker_Notify;
        }
        #endregion

        #region ITelvarenView implementation

        /// <summary>
        /// The one view name here matches the Name set in CreateImageView, which CreateView looks
        /// up by browse name.
        /// </summary>
        static readonly ITelvarenNamedItem[] __availableViews = new ITelvarenNamedItem[]
                                                               {
                                                                       new TelvarenNamedItem("ImageOnly", "Image only", "Image only")
                                                               };

        public ITelvarenNamedItem[] AvailableViews
        {
            get { return __availableViews; }
        }

        public ITelvarenView CreateView(string browseName)
        {
            AvailableViewsChanged += null; // disable warning
            ITelvarenView view = null;

            // Finds the UI document whose name matches browseName, building the documents on first
            // use, and has it create the view with this viewer passed in.
            ITelvarenUIDocument doc = TelvarenUIDocument.FindDocument(UIDocuments, new[] { browseName });
            view = (ITelvarenView)doc.CreateView(typeof(ITelvarenView), this);
            TelvarenTrace.TraceWithTimestamp("Done creating View " + browseName);

            return view;
        }

        public event EventHandler AvailableViewsChanged;
        #endregion

        #region ITelvarenUIDocumentService members
        public ITelvarenUIDocument[] UIDocuments
        {
            get
            {
                if (_uiDocuments == null)
                    _uiDocuments = CreateUIDocuments();

                return _uiDocuments;
            }
            set
            {
                // No equality check: assigning the same array still raises UIDocumentsChanged.
                _uiDocuments = value;
                RaiseEvent(this.UIDocumentsChanged);
            }
        }

        public event EventHandler UIDocumentsChanged;

        private ITelvarenUIDocument[] CreateUIDocuments()
        {
            List<ITelvarenUIDocument> uiDocuments = new List<ITelvarenUIDocument>();

            uiDocuments.Add(CreateImageView());

            return uiDocuments.ToArray();
        }

        /// <summary>
        /// Builds a grid holding one image element stretched in both directions, with its Source
        /// bound to "System.Image".
        /// </summary>
        TelvarenUIDocument CreateImageView()
        {
            TelvarenUIDocument uiDoc = new TelvarenUIDocument();
            uiDoc.Name = "ImageOnly";
            uiDoc.Editor = "Auto";

            TelvarenUIGrid uiGrid = new TelvarenUIGrid();
            uiDoc.Components.Add(uiGrid);

            TelvarenUIImage uiImage = new TelvarenUIImage();
            uiGrid.Components.Add(uiImage);

            uiImage.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
            uiImage.VerticalAlignment = TelvarenVerticalAlignment.Stretch;

            uiImage.Bindings.Add("Source", new TelvarenUIBinding("System.Image"));
            return uiDoc;
        }
        #endregion

        #region ITelvarenImageConfigureService members
        public TelvarenImageConfiguration NativeImageConfiguration
        {
            get { return _nativeImageConfiguration; }
            internal set
            {
                // Only a different value is stored and announced, so an equal configuration raises
                // no NativeImageConfigurationChanged.
                if (_nativeImageConfiguration != value)
                {
                    _nativeImageConfiguration = value;
                    RaiseEvent(NativeImageConfigurationChanged);
                }
            }
        }

        public event EventHandler NativeImageConfigurationChanged;

        public TelvarenImageConfiguration ImageConfiguration
        {
            get { return _imageConfiguration; }
            set
            {
                // Compare with ImageConfiguration so that we don't do anything unnecessary
                // Compare with _settingValue to break from an (enexpected) infinite loop
                if (!this._imageConfiguration.Equals(value) && !this._settingValue)
                {
                    // The flag stays true until RefreshImage clears it in its finally block, so a
                    // set that arrives during the refresh is ignored instead of nesting.
                    this._settingValue = true;
                    this._imageConfiguration = value;
                    this.RefreshImage();
                }
            }
        }

        /// <summary>
        /// Always reports true and discards any value assigned.
        /// </summary>
        public bool SendImagesEnabled
        {
            get { return true; }
            set { } // We have no need for this setting but it acts as a method for interface compliance.
        }

        public float Scale { get; set; }
        #endregion

        private bool _settingValue;

        /// <summary>
        /// Written by RefreshImage: true after a failed load and false after a successful one; it
        /// starts false.
        /// </summary>
        public bool ErrorWhileLoadingImage { get; private set; }

        /// <summary>
        /// Handles NotifyEvents
        /// </summary>
        private void Invoker_Notify(object sender, EventArgs e)
        {
            // Only NotifyEventArgs are acted on, and any other args are ignored. The carried
            // handler receives this viewer as sender, not the original sender.
            if (e as NotifyEventArgs is NotifyEventArgs)
            {
                EventHandler handler = (e as NotifyEventArgs).Handler;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The viewer implements both services itself, so both requests return this instance; any
        /// other type goes to the base.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(ITelvarenImageConfigureService))
            {
                return this;
            }
            if (serviceType == typeof(ITelvarenZoomPanSettingsService))
            {
                return this;
            }

            return base.GetService(serviceType);
        }
        #region ITelvarenZoomPanSettingsService Members

        TelvarenVector2F _roiSize;
        public TelvarenVector2F ROISize
        {
            get { return _roiSize; }
        }

        TelvarenVector2F _offset;
        public TelvarenVector2F Offset
        {
            get { return _offset; }
        }

        TelvarenZoomMode _zoomMode;
        public TelvarenZoomMode ZoomMode
        {
            get { return _zoomMode; }
        }

        /// <summary>
        /// Stores the three values without raising an event; listeners hear of them only when
        /// RaiseApplyZoomPanSettings is called, so set first, then raise.
        /// </summary>
        public void SetZoomPanSettings(TelvarenVector2F roiSize, TelvarenVector2F offset, TelvarenZoomMode zoomMode)
        {
            _roiSize = roiSize;
            _offset = offset;
            _zoomMode = zoomMode;
        }

        public event EventHandler ApplyZoomPanSettings;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void RaiseApplyZoomPanSettings()
        {
            if (ApplyZoomPanSettings != null)
                ApplyZoomPanSettings(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Describes one "Image" property whose value is Result; the last two lambdas attach and
        /// detach handlers on ResultChanged so bound elements can follow a new image.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors =
                new TelvarenPropertyDescriptor[] {
                            new TelvarenPropertyDescriptor<TelvarenImageViewer, ITelvarenImage>(
                                "Image",
                                obj => obj.Result
                                , null
                                , null
                                , (obj, h) => obj.ResultChanged += h
                                , (obj, h) => obj.ResultChanged -= h
                                )
        };

        private ITelvarenImage _result;
        public ITelvarenImage Result
        {
            get { return _result; }
        }

        public event EventHandler ResultChanged;

        /// <summary>
        /// Any exception is swallowed: Result keeps its previous value, ResultChanged is not raised
        /// and ErrorWhileLoadingImage becomes true.
        /// </summary>
        public void RefreshImage()
        {
            try
            {
                _result = GetTransformedImage(_localFilePath,
                    _filePathForCache,
                    _imageConfiguration.ValidBounds,
                    _imageConfiguration.Size);

                ErrorWhileLoadingImage = false;

                if (ResultChanged != null)
                    ResultChanged(this, EventArgs.Empty);

            }
            catch (Exception)
            {
                ErrorWhileLoadingImage = true;
            }
            finally
            {
                // Clearing the guard here lets the next different ImageConfiguration reach
                // RefreshImage again, even after a failed load.
                this._settingValue = false;
            }
        }

        /// <summary>
        /// Static, so one value is shared by every viewer instance; the same holds for
        /// CurrentImageNumber.
        /// </summary>
        public static int ImageNumberInCurrentFolder { get; set; }

        public static int CurrentImageNumber { get; set; }

        #region Nested type: NotifyEventArgs

        /// <summary>
        /// Carries the handler that Invoker_Notify calls.
        /// </summary>
        private class NotifyEventArgs : EventArgs
        {
            public readonly EventHandler Handler;

            public NotifyEventArgs(EventHandler handler)
            {
                Handler = handler;
            }
        }
        #endregion
    }
}
