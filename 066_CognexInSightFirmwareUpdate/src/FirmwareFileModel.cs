using System;
using System.Collections.Generic;

namespace Cognex.InSight.FirmwareUpdate
{
    [CLSCompliant(false)]
    public class FirmwareFileModel : ModelBaseCore<FirmwareFileModel>
    {
        public string Path
        {
            get { return mFilePath; }
            set
            {
                mFilePath = value;
                NotifyPropertyChanged(m => m.Path);
            }
        }

        public string Name
        {
            get { return mName; }
            set
            {
                mName = value;
                NotifyPropertyChanged(m => m.Name);
            }
        }

        /// <summary>
        /// Gets or sets the version string.
        /// </summary>
        public string VersionString
        {
            get { return mVersionString; }
            set
            {
                mVersionString = value;
                NotifyPropertyChanged(m => m.VersionString);
            }
        }

        public string Description
        {
            get
            {
                return mDescription;
            }
            set
            {
                mDescription = value;
                NotifyPropertyChanged(m => m.Description);
            }
        }

        public Dictionary<String, String> Meta
        {
            get
            {
                return mMeta;
            }

            set
            {
                mMeta = value;
                NotifyPropertyChanged(m => m.Meta);
            }
        }

        /// <summary>
        /// Gets or sets the firmware file patch version.
        /// </summary>
        public Version PatchVersion
        {
            get
            {
                return mPatchVersion;
            }
            set
            {
                mPatchVersion = value;
                NotifyPropertyChanged(m => m.PatchVersion);
                // IsPatchUpdate is read from PatchVersion and has no setter, so it is raised here
                // too.
                NotifyPropertyChanged(m => m.IsPatchUpdate);
            }
        }

        /// <summary>
        /// Gets if this is a patch update.
        /// </summary>
        public bool IsPatchUpdate
        {
            get
            {
                // Any non-null PatchVersion marks a patch. For example, 1.2 marks one; null does
                // not.
                return PatchVersion != null;
            }
        }

        /// <summary>
        /// Gets or sets the current apploader version if any
        /// </summary>
        public Version ApploaderVersion
        {
            get
            {
                return mApploaderVersion;
            }
            set
            {
                mApploaderVersion = value;
                NotifyPropertyChanged(m => m.ApploaderVersion);
            }
        }

        /// <summary>
        /// Gets or sets the current failsafe version if any
        /// </summary>
        public Version FailSafeVersion
        {
            get
            {
                return mFailSafeVersion;
            }
            set
            {
                mFailSafeVersion = value;
                NotifyPropertyChanged(m => m.FailSafeVersion);
            }
        }

        /// <summary>
        /// Gets or sets the firmware file version.
        /// </summary>
        public Version Version
        {
            get
            {
                return mVersion;
            }
            set
            {
                mVersion = value;
                NotifyPropertyChanged(m => m.Version);
            }
        }

        /// <summary>
        /// Gets or sets the firmware file supported types.
        /// </summary>
        public List<uint> SupportedTypes
        {
            get
            {
                return mSupportedTypes;
            }
            set
            {
                mSupportedTypes = value;
                NotifyPropertyChanged(m => m.SupportedTypes);
            }
        }

        /// <summary>
        /// Gets or sets if the selected file is a device package file.
        /// </summary>
        public bool IsPackageFile
        {
            get
            {
                return mIsPackageFile;
            }
            set
            {
                mIsPackageFile = value;
                NotifyPropertyChanged(m => m.IsPackageFile);
            }
        }

        #region constructors

        public FirmwareFileModel(IDispatcher dispatcher = null)
            : base(dispatcher)
        {
        }

        /// <summary>
        /// Copies all members, so a copy keeps the patch and package status of the source. No
        /// handler is attached yet, so these sets raise nothing.
        /// </summary>
        public FirmwareFileModel(FirmwareFileModel toCopy)
            : base(toCopy.Dispatcher)
        {
            Path = toCopy.Path;
            Name = toCopy.Name;
            // System.Version is immutable, so sharing the instance cannot carry changes between
            // copies.
            Version = toCopy.Version;
            // A separate list, so edits to one file's types do not reach the other; null stays
            // null.
            SupportedTypes = toCopy.SupportedTypes != null ? new List<uint>(toCopy.SupportedTypes) : null;
            VersionString = toCopy.VersionString;
            Description = toCopy.Description;
            Meta = toCopy.Meta != null ? new Dictionary<String, String>(toCopy.Meta) : null;
            PatchVersion = toCopy.PatchVersion;
            ApploaderVersion = toCopy.ApploaderVersion;
            FailSafeVersion = toCopy.FailSafeVersion;
            IsPackageFile = toCopy.IsPackageFile;
        }

        #endregion

        #region private data

        private string mFilePath;
        private string mName;
        private string mVersionString;
        private string mDescription;
        private Dictionary<String, String> mMeta;
        private Version mPatchVersion = null;
        private Version mApploaderVersion = null;
        private Version mFailSafeVersion = null;
        private Version mVersion = null;
        private List<uint> mSupportedTypes = null;
        private bool mIsPackageFile = false;

        #endregion
    }
}
