using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Cognex.Explorer;

namespace Cognex.Explorer.InSight
{
    /// <summary>
    /// Sorts folders before files. Within each group, entries are ordered by DisplayName, ignoring
    /// case, using the current culture.
    /// </summary>
    public sealed class InSightFileSorter : IComparer<ISolmetorDeviceFileInfo>, IComparer
    {
        readonly CaseInsensitiveComparer m_ObjectCompare = new CaseInsensitiveComparer(CultureInfo.CurrentCulture);

        #region IComparer Members

        /// <summary>
        /// Compares two files.  Used to place the folders first then sorted by name.
        /// </summary>
        /// <param name="x">the first file</param>
        /// <param name="y">the second file</param>
        /// <returns>less than zero, x is lesser, zero x & y are in the same group,
        /// greater than zero x is greater than y</returns>
        public int Compare(object x, object y)
        {
            // Both arguments must be non-null ISolmetorDeviceFileInfo, since the typed Compare reads
            // their Attributes.
            return Compare(x as ISolmetorDeviceFileInfo, y as ISolmetorDeviceFileInfo);
        }

        #endregion

        #region IComparer<ISolmetorDeviceFileInfo> Members

        /// <summary>
        /// Compares two files.  Used to place the folders first then sorted by name.
        /// </summary>
        /// <param name="x">the first file</param>
        /// <param name="y">the second file</param>
        /// <returns>less than zero, x is lesser, zero x & y are in the same group,
        /// greater than zero x is greater than y</returns>
        public int Compare(ISolmetorDeviceFileInfo x, ISolmetorDeviceFileInfo y)
        {
            int compareResult = 0;

            // For BaseSolmetorDeviceFileInfo, Attributes is recomputed on every read.
            if ((x.Attributes & SolmetorDeviceFileAttributes.Directory) == SolmetorDeviceFileAttributes.Directory)
            {
                if ((y.Attributes & SolmetorDeviceFileAttributes.Directory) == SolmetorDeviceFileAttributes.Directory)
                {
                    compareResult = m_ObjectCompare.Compare(x.DisplayName, y.DisplayName);
                }
                else
                {
                    // A folder always precedes a file, so folder "zeta" sorts before file "alpha".
                    compareResult = -1;
                }
            }
            else if ((y.Attributes & SolmetorDeviceFileAttributes.Directory) == SolmetorDeviceFileAttributes.Directory)
            {
                compareResult = 1;
            }
            else
            {
                compareResult = m_ObjectCompare.Compare(x.DisplayName, y.DisplayName);
            }

            return compareResult;
        }

        #endregion
    }
}
