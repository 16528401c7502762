/*
 * Keeps application-wide validation settings in one shared instance: three most-recently-used
 * lists (image paths, report folders, report names), the report timestamp flag and format, user
 * credentials, and batch job definitions. The first access to Options calls Read, which loads an
 * XML string stored under the "ValidationOptions" key, deserializes it with XmlSerializer, and
 * falls back to a default instance if nothing is stored or loading throws. Read then registers the
 * instance under the same key. Every later access returns that same object, so changes made
 * through it are seen everywhere in the process.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using System.Collections.Generic;
using Cognex.InSight.Validation.BatchRun;
using System.Windows.Forms;

namespace Cognex.InSight.Validation
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ValidationOptions : Cognex.Explorer.Options
	{
		//*******************************************************************************
		// Singleton instance and methods
		//*******************************************************************************
		private static ValidationOptions sOptions = null;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to deserialize; Read also calls
		/// it to build the default instance.
		/// </summary>
		public ValidationOptions()
			: base()
		{
		}

        /// <summary>
        /// Runs Read only while no instance is cached, so the stored options are read once at most.
        /// </summary>
        public static ValidationOptions Options
        {
            get
            {
                if (sOptions == null)
                {
                    sOptions = Read();
                }
                return sOptions;
            }
        }

		/// <summary>
		/// Any failure while reading or deserializing is caught, so this method returns an instance
		/// in every case.
		/// </summary>
		private static ValidationOptions Read()
		{
			ValidationOptions options = null;
			try
			{
                // A null string means nothing is stored under the key, so deserialization is
                // skipped and defaults are used.
                String opt_string = Cognex.Explorer.SystemOptions.GetOptions("ValidationOptions");
                if (opt_string != null)
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(ValidationOptions));
                    // Elements in the stored XML that match no property are passed to the base
                    // class handler.
                    xmlSerializer.UnknownElement += new XmlElementEventHandler(Cognex.Explorer.Options.Load_UnknownElement);
                    StringReader sw = new StringReader(opt_string);

                    options = (ValidationOptions)xmlSerializer.Deserialize(sw);
               
                    sw.Close();
                }
			}
			catch (Exception) { }

			// Reached when nothing was stored or an exception was thrown above.
			if (options == null)
			{
				options = new ValidationOptions();
			}
            // Registers the instance under the same key it was read from.
            Cognex.Explorer.SystemOptions.Add("ValidationOptions", options);
			return options;
		}

		//*******************************************************************************
		// MRU used throughout app
		//*******************************************************************************
        private static int MaxImagePaths = 10;

		/// <summary>
		/// Newest entry first, holding at most MaxImagePaths (10) entries with no duplicates.
		/// </summary>
		private readonly List<string> mMruPaths = new List<string>();

		/// <summary>
		/// Only strings that new Uri accepts are kept; a relative path such as "img\a.bmp" throws
		/// UriFormatException, which is caught, so the list is unchanged. Example: if "C:\x.bmp"
		/// sits at index 3, it is removed and reinserted at 0, and the count stays the same.
		/// </summary>
		public void AddMruPath(string path)
		{
			if (string.IsNullOrEmpty(path))
				return;
			try
			{
				new Uri(path);
				// The string comparison is case-sensitive, so "C:\A.bmp" and "c:\a.bmp" count as
				// different entries.
				if (mMruPaths.Contains(path))
					mMruPaths.Remove(path);
				mMruPaths.Insert(0, path);
				// Each call adds at most one entry, so dropping the single oldest entry restores
				// the cap: 10 plus 1 new gives 11, and one is removed.
				if (mMruPaths.Count > MaxImagePaths)
					mMruPaths.RemoveAt(mMruPaths.Count - 1);
			}
			catch { }
		}

		/// <summary>
		/// Returns the live list; changes made directly to it skip the duplicate check and the size
		/// cap.
		/// </summary>
		public List<string> MruPaths
		{
			get { return mMruPaths; }
		}

        //*******************************************************************************
        // MRU Report path
        //*******************************************************************************
        private static int MaxReportFolders = 10;

        private readonly List<string> mMruReportFolders = new List<string>();

        /// <summary>
        /// Uses the same URI check, move-to-front rule and 10-entry cap as AddMruPath.
        /// </summary>
        public void AddMruReportFolder(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;
            try
            {
                new Uri(path);
                if (mMruReportFolders.Contains(path))
                    mMruReportFolders.Remove(path);
                mMruReportFolders.Insert(0, path);
                if (mMruReportFolders.Count > MaxReportFolders)
                    mMruReportFolders.RemoveAt(mMruReportFolders.Count - 1);
            }
            catch { }
        }

        public List<string> MruReportFolders
        {
            get { return mMruReportFolders; }
        }


        //*******************************************************************************
        // MRU Report Name
        //*******************************************************************************
        private static int MaxReportNames = 10;

        private readonly List<string> mMruReportNames = new List<string>();

        /// <summary>
        /// Unlike the two path lists, no Uri check is made, so any non-empty name is accepted.
        /// </summary>
        public void AddMruReportName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return;
            try
            {

                if (mMruReportNames.Contains(name))
                    mMruReportNames.Remove(name);
                mMruReportNames.Insert(0, name);
                if (mMruReportNames.Count > MaxReportNames)
                    mMruReportNames.RemoveAt(mMruReportNames.Count - 1);
            }
            catch { }
        }

        public List<string> MruReportNames
        {
            get { return mMruReportNames; }
        }

        //*******************************************************************************
        // Add timestamp
        //*******************************************************************************
        private bool mAddTimestamp = false;

        public bool ReportAddTimestamp
        {
            get { return mAddTimestamp; }
            set { mAddTimestamp = value; }
        }

        //*******************************************************************************
        // Report format
        //*******************************************************************************
        private BatchRunReportFormat mReportFormat = BatchRunReportFormat.XML;

        public BatchRunReportFormat ReportFormat
        {
            get { return mReportFormat; }
            set { mReportFormat = value; }
        }

        //*******************************************************************************
        // User Credentials
        //*******************************************************************************
        
        private Cognex.Telvaren.Net.Implementation.TelvarenUserCredentials mUserCredentials = new Cognex.Telvaren.Net.Implementation.TelvarenUserCredentials();

        public Cognex.Telvaren.Net.Implementation.TelvarenUserCredentials UserCredentials
        {
            get { return mUserCredentials; }
            set { mUserCredentials = value; }
        }

        //*******************************************************************************
        // Batch Jobs
        //*******************************************************************************

        private List<BatchJobDefinition> mBatchJobs = new List<BatchJobDefinition>();

        /// <summary>
        /// The setter copies the given items into a new list, so later changes to the caller's list
        /// have no effect here; a null value makes AddRange throw.
        /// </summary>
        public List<BatchJobDefinition> BatchJobs
        {
            get { return mBatchJobs; }
            set
            {
                mBatchJobs = new List<BatchJobDefinition>();
                mBatchJobs.AddRange(value);
            }
        }

        private List<string> mBatchJobsForDisplay = new List<string>();
        /// <summary>
        /// The setter copies the items the same way as BatchJobs does.
        /// </summary>
        public List<string> BatchJobsForDisplay
        {
            get { return mBatchJobsForDisplay; }
            set
            {
                mBatchJobsForDisplay = new List<string>();
                mBatchJobsForDisplay.AddRange(value);
            }
        }

    }
}
