/*
 * Describes one file or directory on a device for a file browser: its name, size, read/write
 * attributes and icon. Derived classes supply TypeString, while this base class fixes the name,
 * parent path and size at construction and derives everything else from them on each read.
 * Attributes is recomputed on every read. It checks first for a directory, then for a parent path
 * whose first segment is SDCARD, then for a fixed list of names that get no read or write flags.
 * Icons come from ExplorerImageList and are cached in a static table shared by every instance,
 * keyed by icon type and size.
 */
using System;
using System.Collections;
using Cognex.Explorer;
using System.Drawing;
using Cognex.InSight.ExplorerPlugin.Resources;
using System.Globalization;
using Cognex.Explorer.InSight.Internal;

namespace Cognex.Explorer.InSight
{
    public abstract class BaseSolmetorDeviceFileInfo : ISolmetorDeviceFileInfo
    {
        /// <summary>
        /// Size value in the case where the size is unknown.
        /// </summary>
        public const int UnknownFileSize = -1;

        /// <summary>
        /// Bare name without the parent path; for a directory built with a null or empty name it is
        /// "/".
        /// </summary>
        protected readonly string mFilename;
        protected readonly bool mDirectory;
        /// <summary>
        /// Never null, because the constructor replaces null with an empty string, which IsOnSDCard
        /// relies on when it splits the path.
        /// </summary>
        protected readonly string mParent;
        /// <summary>
        /// Icon cache shared across all instances, keyed by the integer that GetIcon(ExplorerIcons,
        /// bool) computes.
        /// </summary>
        private static readonly Hashtable sIcons = new Hashtable();

        /// <summary>
        /// Size in bytes or -1 if unknown.
        /// </summary>
        protected readonly int mSize = UnknownFileSize;

        /// <summary>
        /// Constructs a base file or directory.
        /// </summary>
        /// <param name="parent">Its parent path</param>
        /// <param name="filename">Its name.</param>
        /// <param name="directory">Whether it is a directory or a file.</param>
        /// <param name="size">Its size.</param>
        public BaseSolmetorDeviceFileInfo(string parent, string filename, bool directory, int size)
        {
            mParent = parent ?? string.Empty;
            mFilename = filename;
            mDirectory = directory;

            // A directory with no name stands for the root and is named "/"; a file with no name
            // keeps its null or empty name.
            if (string.IsNullOrEmpty(mFilename) && mDirectory)
            {
                mFilename = "/";
            }

            mSize = size;
        }

        #region ISolmetorDeviceFileInfo Interface

        /// <inheritdoc />
        public virtual string DisplayName
        {
            get
            {
                return mFilename;
            }
        }

        /// <inheritdoc />
        public virtual string Path
        {
            get
            {
                // Returns the bare name only; mParent is not joined in.
                return mFilename;
            }
        }

        public abstract string TypeString { get; }

        /// <inheritdoc />
        public virtual SolmetorDeviceFileAttributes Attributes
        {
            get
            {
                SolmetorDeviceFileAttributes attributes = 0;
                // Directories get only the Directory flag, never Read or Write.
                if (mDirectory)
                {
                    attributes |= SolmetorDeviceFileAttributes.Directory;
                }
                else if (IsOnSDCard())
                {
                    attributes |= SolmetorDeviceFileAttributes.Read | SolmetorDeviceFileAttributes.Write;
                }
                else
                {
                    // Lowercasing with the invariant culture makes the list below match in any
                    // case, so "PROC.SET" is caught too.
                    string lower = mFilename.ToLower(CultureInfo.InvariantCulture);
                    // Outside the SD card, these six names get no flags at all (value 0), and any
                    // other file gets Read|Write. Example: parent "sdcard/jobs" with file
                    // "proc.set" never reaches this list, because the SD card branch above already
                    // gives it Read|Write.
                    if (!(lower == "image.bmp"
                        || lower == "image2.bmp"
                        || lower == "image4.bmp"
                        || lower == "image.jpg"
                        || lower == "proc.set"
                        || lower == "hosts.net"))
                    {
                        attributes |= SolmetorDeviceFileAttributes.Read | SolmetorDeviceFileAttributes.Write;
                    }
                }
                return attributes;
            }
        }

        /// <inheritdoc />
        public virtual int Size
        {
            get
            {
                return mSize;
            }
        }
        #endregion

        /// <summary>
        /// Returns null for files that match none of the branches. Directories are tested first, so
        /// a folder named "a.job" gets the folder icon.
        /// </summary>
        public virtual Bitmap GetIcon(bool large)
        {
            string lowerFilename = mFilename.ToLower(CultureInfo.CurrentCulture);
            Bitmap icon = null;

            if (mDirectory)
            {
                icon = GetIcon(ExplorerIcons.Folder, large);
            }
            else if (lowerFilename.EndsWith(".job"))
            {
                icon = GetIcon(ExplorerIcons.Job, large);
            }
            else if (lowerFilename.EndsWith(".cxd"))
            {
                icon = GetIcon(ExplorerIcons.Cxd, large);
            }
            else if (lowerFilename.Equals("hosts.net"))
            {
                icon = GetIcon(ExplorerIcons.Hosts, large);
            }
            else if (lowerFilename.Equals("proc.set"))
            {
                icon = GetIcon(ExplorerIcons.Settings, large);
            }

            return icon;
        }

        private Bitmap GetIcon(ExplorerIcons type, bool large)
        {
            // Each icon type takes two slots, small at type*2 and large at type*2+1. For example,
            // a type value of 3 maps to 6 for small and 7 for large, so both sizes are cached
            // separately.
            int index = large ? ((int)type * 2) + 1 : ((int)type * 2);

            Bitmap img = null;
            // On a miss the bitmap is loaded once and stored, and later calls for the same type
            // and size return that same Bitmap object.
            if (!sIcons.ContainsKey(index))
            {
                img = ExplorerImageList.GetIcon(type, large, true);
                sIcons.Add(index, img);
            }
            else
            {
                img = sIcons[index] as Bitmap;
            }

            return img;
        }

        private bool IsOnSDCard()
        {
            // Only the first segment of the parent path counts, with either slash style.
            // "SDCARD/jobs" and "sdcard\x" match, while "/SDCARD" splits to an empty first segment
            // and does not.
            string[] parentParts = mParent.Split('/', '\\');
            return parentParts.Length > 0
                   && string.Equals(
                              parentParts[0],
                              "SDCARD",
                              StringComparison.OrdinalIgnoreCase);
        }
    }
}
