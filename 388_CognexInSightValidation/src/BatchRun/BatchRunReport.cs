namespace Cognex.InSight.Validation.BatchRun
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Xml;
    using Cognex.InSight.Validation.Resources;
    using Cognex.Telvaren.Net.Implementation;

    /// <summary>
    /// The report of a batch run: a plain-text, XML or HTML file in the report folder, named after the
    /// report's base name (with the run's start time when a timestamp is asked for). It lists the sensor,
    /// the run's start and finish times, and each job with its result and the run's totals. The folder may
    /// be local or a network share (mapped with the default credentials, or else the alternate ones).
    /// </summary>
    public sealed class BatchRunReport : IDisposable
    {
        private readonly BatchRunReportFormat mFormat;
        private readonly string mFolder;
        private readonly string mFileName;
        private DateTime mStartTime;
        private DateTime mFinishTime;
        private TelvarenMappedFolder mMappedFolder;
        private StreamWriter mWriter;
        private XmlWriter mXmlWriter;
        private int mPassed;
        private int mFailed;
        private int mOther;

        public BatchRunReport(BatchRunReportFormat format, string folder, string baseName, bool addTimestamp)
        {
            mFormat = format;
            mFolder = folder ?? string.Empty;
            mStartTime = DateTime.Now;
            string name = (baseName ?? string.Empty).Trim();
            if (addTimestamp && name.Length > 0)
            {
                name += mStartTime.ToString("_yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
            }
            mFileName = name.Length > 0 ? name + Extension : string.Empty;
        }

        /// <summary>The credentials the report folder is mapped with first.</summary>
        public TelvarenUserCredentials DefaultCredentials { get; set; }

        /// <summary>The credentials tried when the default ones cannot reach the folder.</summary>
        public TelvarenUserCredentials AlternateCredentials { get; set; }

        /// <summary>The report file's full path.</summary>
        public string FullReportName
        {
            get { return mFileName.Length == 0 ? string.Empty : TelvarenMappedFolder.Combine(mFolder, mFileName); }
        }

        /// <summary>Whether the folder and the file name make a legal path for the report.</summary>
        public bool FullReportFileIsLegal
        {
            get
            {
                if (mFolder.Trim().Length == 0 || mFileName.Length == 0)
                {
                    return false;
                }
                if (mFileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 ||
                    mFolder.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                {
                    return false;
                }
                try
                {
                    return Path.GetFileName(Path.Combine(mFolder, mFileName)) == mFileName;
                }
                catch (ArgumentException)
                {
                    return false;
                }
            }
        }

        /// <summary>Whether a file of the report's name is already in the folder.</summary>
        public bool ReportFileExists
        {
            get
            {
                using (var folder = MapFolder())
                {
                    return folder != null && File.Exists(Path.Combine(folder.MappedPath, mFileName));
                }
            }
        }

        public void SetStartTime()
        {
            mStartTime = DateTime.Now;
        }

        public void SetFinishTime()
        {
            mFinishTime = DateTime.Now;
        }

        /// <summary>
        /// Creates the report file at the path (the report's full name) and writes the report's head: the
        /// sensor and the run's start and finish times.
        /// </summary>
        public void OpenReport(string hostName, string fullPath)
        {
            CloseReport();
            mPassed = mFailed = mOther = 0;
            mMappedFolder = MapFolder();
            if (mMappedFolder == null || mMappedFolder.Ftp)
            {
                throw new IOException(string.Format(CultureInfo.InvariantCulture, "The report folder {0} cannot be written to.", mFolder));
            }
            string file = Path.Combine(mMappedFolder.MappedPath, Path.GetFileName(fullPath ?? FullReportName));
            mWriter = new StreamWriter(file, false, Encoding.UTF8);
            switch (mFormat)
            {
                case BatchRunReportFormat.XML:
                    mXmlWriter = XmlWriter.Create(mWriter, new XmlWriterSettings { Indent = true, CloseOutput = false });
                    mXmlWriter.WriteStartDocument();
                    mXmlWriter.WriteStartElement("BatchRunReport");
                    mXmlWriter.WriteElementString("Sensor", hostName ?? string.Empty);
                    mXmlWriter.WriteElementString("StartTime", mStartTime.ToString("s", CultureInfo.InvariantCulture));
                    mXmlWriter.WriteElementString("FinishTime", mFinishTime.ToString("s", CultureInfo.InvariantCulture));
                    mXmlWriter.WriteStartElement("Jobs");
                    break;
                case BatchRunReportFormat.HTML:
                    mWriter.WriteLine("<!DOCTYPE html>");
                    mWriter.WriteLine("<html><head><meta charset=\"utf-8\"><title>{0}</title></head><body>", WebUtility.HtmlEncode(Path.GetFileNameWithoutExtension(file)));
                    mWriter.WriteLine("<p>{0}<br>{1}<br>{2}</p>", WebUtility.HtmlEncode(hostName ?? string.Empty),
                        WebUtility.HtmlEncode(mStartTime.ToString(CultureInfo.CurrentCulture)), WebUtility.HtmlEncode(mFinishTime.ToString(CultureInfo.CurrentCulture)));
                    mWriter.WriteLine("<table border=\"1\">");
                    break;
                default:
                    mWriter.WriteLine(hostName ?? string.Empty);
                    mWriter.WriteLine(mStartTime.ToString(CultureInfo.CurrentCulture));
                    mWriter.WriteLine(mFinishTime.ToString(CultureInfo.CurrentCulture));
                    mWriter.WriteLine();
                    break;
            }
        }

        /// <summary>Writes a job's line: its path and its result.</summary>
        public void AddItemToReport(string path, BatchJobState result)
        {
            if (mWriter == null)
            {
                throw new InvalidOperationException("The report is not open.");
            }
            if (result == BatchJobState.PASSED)
            {
                mPassed++;
            }
            else if (result == BatchJobState.FAILED)
            {
                mFailed++;
            }
            else
            {
                mOther++;
            }
            string text = ResultText(result);
            switch (mFormat)
            {
                case BatchRunReportFormat.XML:
                    mXmlWriter.WriteStartElement("Job");
                    mXmlWriter.WriteAttributeString("Result", result.ToString());
                    mXmlWriter.WriteElementString("Path", path ?? string.Empty);
                    mXmlWriter.WriteElementString("Status", text);
                    mXmlWriter.WriteEndElement();
                    break;
                case BatchRunReportFormat.HTML:
                    mWriter.WriteLine("<tr><td>{0}</td><td>{1}</td></tr>", WebUtility.HtmlEncode(path ?? string.Empty), WebUtility.HtmlEncode(text));
                    break;
                default:
                    mWriter.WriteLine("{0}\t{1}", path, text);
                    break;
            }
        }

        /// <summary>Writes the totals and closes the file; nothing when the report is not open.</summary>
        public void CloseReport()
        {
            if (mWriter == null)
            {
                return;
            }
            switch (mFormat)
            {
                case BatchRunReportFormat.XML:
                    mXmlWriter.WriteEndElement();
                    mXmlWriter.WriteStartElement("Totals");
                    mXmlWriter.WriteAttributeString("Passed", mPassed.ToString(CultureInfo.InvariantCulture));
                    mXmlWriter.WriteAttributeString("Failed", mFailed.ToString(CultureInfo.InvariantCulture));
                    mXmlWriter.WriteAttributeString("Other", mOther.ToString(CultureInfo.InvariantCulture));
                    mXmlWriter.WriteEndElement();
                    mXmlWriter.WriteEndElement();
                    mXmlWriter.WriteEndDocument();
                    mXmlWriter.Close();
                    mXmlWriter = null;
                    break;
                case BatchRunReportFormat.HTML:
                    mWriter.WriteLine("</table>");
                    mWriter.WriteLine("<p>{0}: {1}<br>{2}: {3}</p>", WebUtility.HtmlEncode(Validation.Passed), mPassed, WebUtility.HtmlEncode(Validation.Failed), mFailed);
                    mWriter.WriteLine("</body></html>");
                    break;
                default:
                    mWriter.WriteLine();
                    mWriter.WriteLine("{0}: {1}", Validation.Passed, mPassed);
                    mWriter.WriteLine("{0}: {1}", Validation.Failed, mFailed);
                    break;
            }
            mWriter.Dispose();
            mWriter = null;
        }

        public void Dispose()
        {
            if (mXmlWriter != null)
            {
                mXmlWriter.Close();
                mXmlWriter = null;
            }
            if (mWriter != null)
            {
                mWriter.Dispose();
                mWriter = null;
            }
            if (mMappedFolder != null)
            {
                mMappedFolder.Dispose();
                mMappedFolder = null;
            }
        }

        private string Extension
        {
            get
            {
                switch (mFormat)
                {
                    case BatchRunReportFormat.XML:
                        return ".xml";
                    case BatchRunReportFormat.HTML:
                        return ".html";
                    default:
                        return ".txt";
                }
            }
        }

        /// <summary>The folder mapped with the default credentials, or with the alternate ones when the default ones do not reach it; null when neither does.</summary>
        private TelvarenMappedFolder MapFolder()
        {
            if (mFolder.Trim().Length == 0)
            {
                return null;
            }
            foreach (TelvarenUserCredentials credentials in new[] { DefaultCredentials ?? new TelvarenUserCredentials(), AlternateCredentials }.Where(c => c != null))
            {
                var folder = new TelvarenMappedFolder(mFolder, credentials, false);
                if (folder.Exists)
                {
                    return folder;
                }
                folder.Dispose();
            }
            return null;
        }

        private static string ResultText(BatchJobState state)
        {
            switch (state)
            {
                case BatchJobState.PASSED:
                    return Validation.Passed;
                case BatchJobState.FAILED:
                    return Validation.Failed;
                case BatchJobState.EXCLUDED:
                    return Validation.Skipped;
                case BatchJobState.NOT_FOUND:
                    return Validation.JobNotFound;
                case BatchJobState.NOT_LOADED:
                    return Validation.JobNotLoaded;
                case BatchJobState.NO_VALIDATION_CONFIGURATION:
                    return Validation.NotATestrunJob;
                case BatchJobState.STOPPED:
                    return Validation.StoppedByOperator;
                case BatchJobState.PAUSED:
                    return Validation.Paused;
                default:
                    return state.ToString();
            }
        }
    }
}
