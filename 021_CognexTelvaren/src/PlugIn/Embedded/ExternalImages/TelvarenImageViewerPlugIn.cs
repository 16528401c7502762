using System;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.VisionView.Controls.EmbeddedPlugIns.ExternalImages;

namespace Cognex.Telvaren.PlugIn.Embedded.ExternalImages
{
    /// <summary>
    /// The image viewer plug-in: its viewer action opens the image viewer screen on the images of
    /// the system's file location, its browser action picks another folder or image. The plug-in
    /// holds what the two share: the locations browsed and the iterator over the images.
    /// </summary>
    public class TelvarenImageViewerPlugIn : TelvarenPlugInBase
    {
        /// <summary>
        /// Index 0 is the viewer action, index 1 the browser action (the viewer screen starts it).
        /// </summary>
        private readonly ITelvarenPlugInAction[] _actions =
        {
            new TelvarenImageViewerAction(TelvarenPlugInUsage.StaticCommand),
            new TelvarenImageBrowserAction(TelvarenPlugInUsage.Internal)
        };

        private TelvarenImageViewerPlugInSettings _settings = new TelvarenImageViewerPlugInSettings();

        protected override ITelvarenPlugInAction[] Actions
        {
            get { return _actions; }
        }

        protected override ICloneable Settings
        {
            get { return _settings; }
            set
            {
                // A value of any other type is ignored, so the current settings stay in place.
                if (value is TelvarenImageViewerPlugInSettings)
                {
                    _settings = (TelvarenImageViewerPlugInSettings)value;
                }
            }
        }

        protected override void LoadSettings()
        {
            base.LoadSettings(typeof(TelvarenImageViewerPlugInSettings));
        }

        /// <summary>
        /// Stores the settings (the viewer screen saves the locations it changed).
        /// </summary>
        public void SaveSettings()
        {
            ((ITelvarenPlugIn)this).SaveSettings();
        }

        /// <summary>
        /// The action that lets the operator browse for a folder or an image.
        /// </summary>
        public ITelvarenPlugInAction BrowserAction
        {
            get { return _actions[1]; }
        }

        /// <summary>
        /// The locations (and the folder in each) that the browser last showed; null until the
        /// browser runs.
        /// </summary>
        public TelvarenFileLocationStore LocationStore { get; set; }

        /// <summary>
        /// The images that the viewer steps through.
        /// </summary>
        public ImageIterator ImageIterator { get; set; }
    }
}
