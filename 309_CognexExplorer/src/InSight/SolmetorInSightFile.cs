/*
 * Gives device file entries a readable type label derived from the name and directory flag, on top
 * of the attribute and icon logic of BaseSolmetorDeviceFileInfo. Constructors without a parent
 * pass an empty one, so such entries never count as on the SD card, and those without a size
 * record it as unknown. The label is computed on the first read of TypeString and cached in mType.
 * The cache stays valid because the name and directory flag never change after construction.
 */
using System.Globalization;
using Cognex.InSight;

namespace Cognex.Explorer.InSight
{
    internal class SolmetorInSightFile : BaseSolmetorDeviceFileInfo
    {
        /// <summary>
        /// Null until TypeString is first read, then holds the cached label.
        /// </summary>
        private string mType;

        #region Constructors

        public SolmetorInSightFile(string filename)
            : base("", filename, false, UnknownFileSize)
        {
        }

        public SolmetorInSightFile(string filename, bool directory)
            : base("", filename, directory, UnknownFileSize)
        {
        }

        public SolmetorInSightFile(string filename, int size)
            : base("", filename, false, size)
        {
        }

        public SolmetorInSightFile(string parent, string filename, bool directory)
            : base(parent, filename, directory, UnknownFileSize)
        {
        }

        public SolmetorInSightFile(string parent, string filename, int size)
            : base(parent, filename, false, size)
        {
        }

        #endregion Constructors
        
        #region ISolmetorDeviceFileInfo Interface

        /// <inheritdoc />
        public override string TypeString
        {
            get
            {
                if (mType == null)
                {
                    // Invariant lowercasing makes every match case-insensitive, so "IMAGE.BMP"
                    // still gives "Bitmap Image".
                    string lowerFilename = mFilename.ToLower(CultureInfo.InvariantCulture);

                    // Directories are checked first, so a folder named "a.job" is still a
                    // "Folder". Only the name "ramdisk", in any case, gets the special label.
                    if (mDirectory)
                    {
                        if (lowerFilename.Equals("ramdisk"))
                        {
                            mType = "RAM Disk";
                        }
                        else
                        {
                            mType = "Folder";
                        }
                    }
                    else if (lowerFilename.EndsWith(".job"))
                    {
                        mType = "Job File";
                    }
                    else if (lowerFilename.EndsWith(".bmp"))
                    {
                        mType = "Bitmap Image";
                    }
                    else if (lowerFilename.EndsWith(".jpg"))
                    {
                        mType = "JPEG Image";
                    }
                    else if (lowerFilename.EndsWith(".gif"))
                    {
                        mType = "GIF Image";
                    }
                    else if (lowerFilename.EndsWith(".jar"))
                    {
                        mType = "Jar File";
                    }
                    else if (lowerFilename.EndsWith(".html"))
                    {
                        mType = "HTML File";
                    }
                    else if (lowerFilename.EndsWith(".upd"))
                    {
                        mType = "Update File";
                    }
                    else if (lowerFilename.EndsWith(".cxd"))
                    {
                        mType = "Cell Data";
                    }
                    else if (lowerFilename.Equals("proc.set"))
                    {
                        mType = "Settings File";
                    }
                    else if (lowerFilename.Equals("hosts.net"))
                    {
                        mType = "Hosts File";
                    }
                    else
                    {
                        // Other names fall back to their last extension, dot included and
                        // lowercased: "notes.TXT" gives ".txt", "a.tar.gz" gives ".gz", and
                        // "readme" gives "Unknown".
                        int ind = lowerFilename.LastIndexOf(".");
                        if (ind != -1)
                        {
                            mType = lowerFilename.Substring(ind);
                        }
                        else
                        {
                            mType = "Unknown";
                        }
                    }
                }
                return mType;
            }
        }
        #endregion
    } //class SolmetorInSightFile
} //namespace Cognex.Explorer.InSight
