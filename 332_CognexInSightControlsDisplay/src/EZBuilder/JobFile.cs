using System.Linq;
using System.IO;
using System;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Class encapsulating a .job file in memory
    /// </summary>
    public class JobFile : SnippetTool
    {
        /// <summary>
        /// Create a Job File from an active SOLMETOR file
        /// </summary>
        /// <param name="filepath">The full path to a SOLMETOR file</param>
        public JobFile(string filepath) 
        {
            // The stream is disposed once parsing ends, so all job content must be read inside the
            // constructor.
            using (Stream strm = File.OpenRead(filepath))   // throws FileNotFoundException if it doesn't exist
                ParseJob(strm);
        }

        /// <summary>
        /// Create a job file from a stream - used internally and for testing
        /// </summary>
        /// <param name="stream">A stream of data from a snippet</param>
        public JobFile(Stream stream)
        {
            ParseJob(stream);
        }

        /// <summary>
        /// Parse a Cognex InSight Job File. 
        /// <example>
        /// Example Job File:
        /// <code>
        /// *** This job file is for EZ Build manual workflow development. *** Please modify at your own risk!
        /// Set("JobFilename", "EZBuil_job_test.job")
        /// SetTagToCell("A1","File naming");
        /// SetTag("JobFile", "EZBuil_job_test");
        /// -1 14 BIN c421ccac 0
        /// -ReadTag("EZBuil_job_test");
        /// Set("SendPasswordEnabled", 0);
        /// Set("RetrieveFtpFiles",1);
        /// Set("SendVision", 1);
        /// </code>
        /// </example>
        /// </summary>
        /// <param name="stream">A memory stream</param>
        private void ParseJob(Stream stream)
        {
            // The whole job is read through the shared snippet reader, so line handling is the
            // same as for snippets.
            ReadSnippet(stream, true);
        }

        /// <summary>
        /// Determine if a string is a valid cell line
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        protected override bool IsCell(string str)
        {
            // A cell line has the location, a space, then the rest; a line with no space is never
            // a cell.
            if (str.Contains(' '))
            {
                string[] arr = str.Split(' ');
                // Only the first token is checked, so "A1 14 ..." counts as a cell, while a line
                // such as "Set(...)" does not, because its first token is not a location.
                return !String.IsNullOrEmpty(SolmetorCellLocation.TryNormalizeCell(arr[0]));
            }

            return false;
        }

        /// <summary>
        /// Write out the file info to the snippet
        /// </summary>
        /// <param name="stream">The stream to write to</param>
        /// <param name="insight">The insight sensor</param>
        public override void Write(Stream stream, SolmetorInSight insight)
        {
            // A job file can only be read in this form; writing it always throws.
            throw new NotSupportedException();
        }
    }
}
