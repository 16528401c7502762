using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Cognex.Launcher.Sdk.Internal;
using Newtonsoft.Json.Linq;

namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// Keeps the settings as read from the device next to an editable set, and the validation
    /// result of the last change.
    /// </summary>
    public class InSightControllerFfpSettings : InSightController
    {
        private FfpSettings _ffpSettings;

        /// <summary>
        /// This is a convenience property that contains the FFP data that was returned by the API. When changing Ffps,
        /// this data should not be modified.
        /// </summary>
        public FfpSettings CurrentFfpSettings
        {
            get { return _ffpSettings; }
            internal set { _ffpSettings = value; }
        }

        private FfpSettings _newFfpSettings;
        /// <summary>
        /// Gets and sets in-memory Ffp settings.
        /// </summary>
        public FfpSettings NewFfpSettings
        {
            get
            {
                return _newFfpSettings;
            }
            set
            {
                _newFfpSettings = value;
            }
        }

        private FfpValidation _ffpValidation;

        /// <summary>
        /// The validation errors, if the call returned false when Signaling success.
        /// </summary>
        public FfpValidation FfpValidation
        {
            get { return _ffpValidation; }
            internal set { _ffpValidation = value; }
        }

        public override InSightController Copy()
        {
            InSightControllerFfpSettings clone = new InSightControllerFfpSettings();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// This hides the base CopyTo. Copy calls it with the derived type, so the base part is
        /// copied first.
        /// </summary>
        internal void CopyTo(InSightControllerFfpSettings copyTo)
        {
            base.CopyTo(copyTo);
            if (FfpValidation != null)
            {
                // The validation object is shared, not copied, while both settings objects are
                // duplicated.
                copyTo.FfpValidation = FfpValidation;
            }
            if (NewFfpSettings != null)
            {
                copyTo.NewFfpSettings = NewFfpSettings.Copy();
            }
            if (CurrentFfpSettings != null)
            {
                copyTo.CurrentFfpSettings = CurrentFfpSettings.Copy();
            }
        }
    }
}
