/*
 * Describes one entry of a sensor directory listing for an explorer view, plus a comparer that
 * orders such entries. An entry stores its name, a directory flag and a size. The size stays -1
 * when no size is given, as for directories. The type text, file attributes and icon are all
 * derived from the name. Icons are cached in one static table that every entry shares, keyed by
 * icon type and size. InSightFileSorter puts directories before files and compares names without
 * case, using the current culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

using Cognex.Explorer;

namespace Cognex.InSight.WaferID.WaferIDControl.Utility
{
    internal class SolmetorInSightFile : ISolmetorDeviceFileInfo
    {
        public SolmetorInSightFile(string filename)
        {
            mFilename = filename;
        }

        /// <summary>
        /// This constructor leaves the size at -1.
        /// </summary>
        public SolmetorInSightFile(string filename, bool directory) : this(filename)
        {
            mDirectory = directory;
        }

        /// <summary>
        /// This constructor leaves the directory flag false, so the entry is always a file.
        /// </summary>
        public SolmetorInSightFile(string filename, int size) : this(filename)
        {
            mSize = size;
        }

        #region ISolmetorDeviceFileInfo Members

        public string DisplayName
        {
            get { return mFilename; }
        }

        /// <summary>
        /// The text is computed on the first read and then cached. A directory named "ramdisk", in
        /// any case, is labelled "RAM Disk", and any other directory "Folder". A file's type is its
        /// lowercased extension from the last dot, dot included: "Job1.JOB" gives ".job" and
        /// "a.tar.gz" gives ".gz". A name with no dot gives "Unknown".
        /// </summary>
        public string TypeString
        {
            get
            {
                if (mType == null)
                {
                    string loweredName = mFilename.ToLower(CultureInfo.InvariantCulture);
                    if (mDirectory)
                    {
                        if (loweredName.Equals("ramdisk"))
                            mType = "RAM Disk";
                        else
                            mType = "Folder";
                    }
                    else
                    {
                        int index = loweredName.LastIndexOf(".");
                        if (index != -1)
                            mType = loweredName.Substring(index);
                        else
                            mType = "Unknown";
                    }
                }
                return mType;
            }
        }

        public string Path
        {
            get { return mFilename; }
        }

        /// <summary>
        /// A directory gets only the Directory flag. The listed system files get no flags at all,
        /// so they are neither deletable nor readable. Every other file gets Deletable and Read.
        /// </summary>
        public SolmetorDeviceFileAttributes Attributes
        {
            get
            {
                SolmetorDeviceFileAttributes attr = 0;

                if (mDirectory)
                    attr |= SolmetorDeviceFileAttributes.Directory;
                else
                {
                    switch (mFilename.ToLower(CultureInfo.InvariantCulture))
                    {
                        case "image.bmp":
                        case "image2.bmp":
                        case "image4.bmp":
                        case "image.jpg":
                        case "proc.set":
                        case "hosts.net":
                            break;
                        default:
                            attr |= (SolmetorDeviceFileAttributes.Deletable | SolmetorDeviceFileAttributes.Read);
                            break;
                    }
                }

                return attr;
            }
        }

        public int Size
        {
            get { return mSize; }
        }

        /// <summary>
        /// Only directories and four name patterns have icons. Any other file, for example a
        /// ".bmp", gets null.
        /// </summary>
        public Bitmap GetIcon(bool large)
        {
            string name = mFilename.ToLower(CultureInfo.CurrentCulture);
            Bitmap icon = null;

            if (mDirectory)
                icon = GetIcon(ExplorerIcons.Folder, large);
            else if (name.EndsWith(".job"))
                icon = GetIcon(ExplorerIcons.Job, large);
            else if (name.EndsWith(".cxd"))
                icon = GetIcon(ExplorerIcons.File, large);
            else if (name.Equals("hosts.net"))
                icon = GetIcon(ExplorerIcons.NetworkSettingsFile, large);
            else if (name.Equals("proc.set"))
                icon = GetIcon(ExplorerIcons.ConfigurationFile, large);

            return icon;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The key is the type value times two, plus one for the large size. A type value of 5
        /// therefore uses key 10 for small and 11 for large, so each type has two separate slots.
        /// The image list is asked only once for each slot.
        /// </summary>
        private Bitmap GetIcon(ExplorerIcons type, bool large)
        {
            int index = (large) ? (int)type * 2 + 1 : (int)type * 2;

            Bitmap icon = null;
            if (!mIcons.ContainsKey(index))
            {
                icon = ExplorerImageList.GetIcon(type, large);
                mIcons.Add(index, icon);
            }
            else
                icon = mIcons[index] as Bitmap;

            return icon;
        }

        #endregion

        #region Member Variables

        private string mFilename;
        private bool mDirectory;
        private string mType;
        private int mSize = -1;

        #endregion

        #region Private Static Variables

        /// <summary>
        /// This cache is static, so one table serves every entry and lives as long as the process.
        /// </summary>
        private static Hashtable mIcons = new Hashtable();

        #endregion
    }

    internal class InSightFileSorter : IComparer, IComparer<ISolmetorDeviceFileInfo>
    {
        private CaseInsensitiveComparer m_ObjectCompare = new CaseInsensitiveComparer(CultureInfo.CurrentCulture);

        /// <summary>
        /// A directory always comes before a file, for example folder "b" before file "a.job". Two
        /// entries of the same kind are ordered by display name without regard to case, and equal
        /// names give 0.
        /// </summary>
        private int _Compare(ISolmetorDeviceFileInfo xfile, ISolmetorDeviceFileInfo yfile)
        {
            int result = 0;
            if ((xfile.Attributes & SolmetorDeviceFileAttributes.Directory) == SolmetorDeviceFileAttributes.Directory)
            {
                if ((yfile.Attributes & SolmetorDeviceFileAttributes.Directory) == SolmetorDeviceFileAttributes.Directory)
                    result = m_ObjectCompare.Compare(xfile.DisplayName, yfile.DisplayName);
                else
                    result = -1;
            }
            else if ((yfile.Attributes & SolmetorDeviceFileAttributes.Directory) == SolmetorDeviceFileAttributes.Directory)
                result = 1;
            else
                result = m_ObjectCompare.Compare(xfile.DisplayName, yfile.DisplayName);

            return result;
        }

        #region IComparer Members

        /// <summary>
        /// The non-generic overload, used by untyped sorts, converts its arguments with "as" and
        /// then uses the same ordering as the typed overload.
        /// </summary>
        public int Compare(object x, object y)
        {
            return _Compare(x as ISolmetorDeviceFileInfo, y as ISolmetorDeviceFileInfo);
        }

        #endregion

        #region IComparer<SolmetorDeviceFileInfo> Members

        public int Compare(ISolmetorDeviceFileInfo xfile, ISolmetorDeviceFileInfo yfile)
        {
            return _Compare(xfile, yfile);
        }

        #endregion
    }
}
