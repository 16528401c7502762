using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Gives <see cref="SolmetorUserDefinedPrivilegeInfo"/> access to the job of a connected
    /// sensor: the job's user-defined privileges are kept in its job tag, as the views and the job
    /// password are, one entry per privilege. The cells a privilege guards carry its UID in their
    /// <see cref="SolmetorUserDefinedPrivilegeTag"/>.
    /// </summary>
    /// <remarks>No file of the project names the job tag key of the privilege list; "CPL" (custom
    /// privilege list) is this project's, beside the cells' "CPT".</remarks>
    public sealed class SolmetorUserDefinedPrivilegeProvider
    {
        internal const string PrivilegesTagKey = "CPL";

        private readonly SolmetorIspClient mIsp;

        public SolmetorUserDefinedPrivilegeProvider(SolmetorIspClient isp)
        {
            mIsp = isp;
        }

        private bool Supported
        {
            get { return mIsp != null && mIsp.ProcessorConstants.IsJobTagSupported; }
        }

        /// <summary>
        /// The job's entries, or null when the sensor keeps no job tag or the job holds none.
        /// </summary>
        internal string[] ReadEntries()
        {
            if (!Supported || mIsp.TagHandler.JobTag == null)
            {
                return null;
            }
            return mIsp.TagHandler.JobTag[PrivilegesTagKey] as string[];
        }

        /// <summary>
        /// Replaces the job's entries (none removes them) and sends the job tag to the sensor.
        /// </summary>
        internal void WriteEntries(string[] entries)
        {
            if (!Supported)
            {
                throw new NotSupportedException(Cognex.InSight.Resources.InSight.TagHandlerTagsNotSupportedException);
            }
            SolmetorJobTag tag = mIsp.TagHandler.JobTag == null ? new SolmetorJobTag() : (SolmetorJobTag)mIsp.TagHandler.JobTag.Clone();
            if (entries == null || entries.Length == 0)
            {
                tag.Remove(PrivilegesTagKey);
            }
            else
            {
                tag[PrivilegesTagKey] = entries;
            }
            mIsp.TagHandler.SendTagAndGetNewResults(tag);
        }
    }
}
