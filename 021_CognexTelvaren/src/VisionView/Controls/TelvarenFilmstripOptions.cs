#region Using directives

using System;
using System.Windows.Forms;
using Cognex.VisionView.Common;
using Cognex.Telvaren.Common;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Controls;
using System.Diagnostics.CodeAnalysis;
using Cognex.VisionView.Platform;

#endregion

namespace Cognex.Telvaren.VisionView.Controls {
    /// <summary>
    /// The options controlling the behavior of filmstrips
    /// </summary>
    public struct TelvarenFilmstripOptions {
        /// <summary>
        /// Gets or sets whether images are automatically saved on failure
        /// </summary>
        public bool AutomaticallySaveRejectedImages;
        /// <summary>
        /// Gets or sets the number of images to auto save. 0 indicates save all, positive numbers indicate discrete limits
        /// </summary>
        public int NumberOfAutoSaveImages;
        /// <summary>
        /// Gets or sets whether the warning dialogs should be displayed related to auto save issues
        /// </summary>
        public bool DisableAutoSaveWarnings;
        /// <summary>
        /// Gets or sets the last time an image was saved
        /// </summary>
        public DateTime LastSavedImageTime;

        /// <summary>
        /// Gets or sets whether the user should be able to change the reject action
        /// </summary>
        public bool AllowChangeRejectAction;
        /// <summary>
        /// Gets or sets whether the user should be able to manully save images
        /// </summary>
        public bool AllowSaveImages;

        /// <summary>
        /// As a struct, a default instance leaves this at the enum's zero value and every string
        /// below null, so readers must allow for null locations and credentials. Assigning the
        /// options copies every field, so editing a copy never changes the original.
        /// </summary>
        public TelvarenFilmstripRejectAction FilmstripRejectAction;
        public int PauseInterval;
        /// <summary>
        /// Chooses between the USB location and the network share, which uses the credentials
        /// below.
        /// </summary>
        public bool SaveImagesToUsb;
        public string SaveImageNetworkLocation;
        public string SaveImageUsbLocation;
        public string SaveImageUserName;
        public string SaveImagePassword;
        public string SaveImageDomain;
    }
}
