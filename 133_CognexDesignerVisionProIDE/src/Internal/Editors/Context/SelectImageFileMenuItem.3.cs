/*
 * Adds a context-menu entry, also usable as an object editor, that picks the image file an
 * ImageFileCamera plays back. The camera is found either directly or through a DeviceStatusMonitor
 * whose device is an ImageFileCamera. The entry is visible only when such a camera is found, and
 * opening works only in Edit mode. The dialog starts with the camera's current file name, and on
 * OK the new name is assigned, with load failures logged and shown as error messages.
 */
using System;
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.Context
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Places the entry in menu category "0ImageFile" at order 1, and also exports it as an
    /// IObjectEditor.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._SelectImageSource), CategorySet = "0ImageFile", OrderSet = 1d)]
    [Export(typeof(IObjectEditor))]
    internal class SelectImageFileMenuItem : SingleSubjectMenuItem, IObjectEditor
    {
        // Fields
        private readonly Cognex.Diagnostics.Logging.ILogger logger;
        /// <summary>
        /// Handed to the selector dialog.
        /// </summary>
        private readonly IEnvironmentPathConverter pathConverter;
        private readonly IWindowManager windowManager;

        // Methods
        [ImportingConstructor]
        public SelectImageFileMenuItem(IDevEnvModeProvider modeProvider, IWindowManager windowManager, IEnvironmentPathConverter pathConverter) : base(modeProvider)
        {
            this.logger = Cognex.Diagnostics.Logging.LogManager.GetLogger<SelectImageFileMenuItem>();
            this.pathConverter = pathConverter;
            this.windowManager = windowManager;
        }

        public bool CanOpen(IApplicationComponent subject, string path = "")
        {
            // Outside Edit mode this always returns false, whatever the subject.
            if (base.ModeProvider.Mode == DevEnvMode.Edit)
            {
                return (this.GetMonitor(subject) != null);
            }
            return false;
        }

        /// <summary>
        /// Returns the subject itself when it is an ImageFileCamera, the monitored device when the
        /// subject is a DeviceStatusMonitor wrapping one, and null otherwise.
        /// </summary>
        private ImageFileCamera GetMonitor(object subject)
        {
            if (!(subject is ImageFileCamera cam))
            {
                if (!(subject is DeviceStatusMonitor stat))
                {
                    return null;
                }
                return(stat.Device as ImageFileCamera);
            }
            return cam;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            this.ShowDialog(subject);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // Always enabled; whether the entry appears is decided by InternalGetIsVisible alone.
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return (this.GetMonitor(subject) != null);
        }

        public void Open(IApplicationComponent subject, string path = "")
        {
            this.ShowDialog(subject);
        }
        private void ShowDialog(object subject)
        {
            ImageFilePlaybackSelector selector = new ImageFilePlaybackSelector(this.pathConverter)
            {
                ImageSource = this.GetMonitor(subject).Filename
            };
            // The dialog reports true for OK, and false or null when it is dismissed.
            bool? nullable = this.windowManager.ShowCenteredDialog(selector);
            // True only when the result has a value and that value is true, so a cancelled or null
            // result changes nothing.
            if ((nullable.GetValueOrDefault() == true ? nullable.HasValue : false))
            {

                try
                {
                    // Assigning Filename can throw CogBadFileFormatException when the chosen file
                    // is not a readable image; that case gets its own message.
                    this.GetMonitor(subject).Filename = selector.ImageSource;
                }
                catch (Cognex.VisionPro.Exceptions.CogBadFileFormatException exception)
                {
                    this.logger.ErrorException("Unable to load file as an image", exception);
                    Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(Resources.TheFileIsNotAValidImage, Resources.Error);
                }
                catch (Exception exception2)
                {
                    // Any other failure gets a generic message and is logged with the exception.
                    MessageBoxHelper.ShowError(Resources.AnUnexpectedErrorOccurredWhileAssigningANewImageFileSource, Resources.Error);
                    this.logger.ErrorException("Encountered an error trying to set image source file of image camera", exception2);
                }
            }
        }
    }
}
