/*
 * Writes validation results as CSV rows through a stream on a mapped log folder. With more than
 * one log file allowed, each new log gets a numbered file and the oldest file beyond the limit is
 * deleted. The current base name and index are held in static fields, which every instance shares.
 * A failure while opening leaves the log closed with CreateFailure set, and a failed write sets
 * WriteFailure and closes it. After that, writing does nothing.
 */
using System;
using System.IO;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// Writes validation results to a comma separated log file.
    /// </summary>
    public class TelvarenValidationLog : IDisposable
    {
        /// <summary>
        /// Shared by all instances, so the folder is scanned for the highest index only on first
        /// use or after the base name changes. ForgetCurrentFilename resets it.
        /// </summary>
        private static int _currentFileIndex = -1;
        private static string _currentFilename = string.Empty;

        private StreamWriter _writer;
        private bool _isDisposed;
        private bool _createFailure;
        private bool _writeFailure;
        private Settings _settings;
        private TelvarenMappedFolder _logFolder;
        private TelvarenMappedFile _logFile;

        /// <summary>
        /// Settings describing where and how the log is written.
        /// </summary>
        public struct Settings
        {
            public int MaxNumberOfLogFiles;
            public string Folder;
            public string UserName;
            public string Password;
            public string Domain;
            public string BaseFileName;

            public Settings(int max, string folder, string userName, string password, string domain, string baseFileName)
            {
                // At least one log file is always kept, so zero or a negative value behaves like
                // one.
                MaxNumberOfLogFiles = Math.Max(1, max);
                Folder = folder;
                UserName = userName;
                Password = password;
                Domain = domain;
                BaseFileName = baseFileName;
            }
        }

        public TelvarenValidationLog(Settings settings, bool append)
        {
            _settings = settings;
            _writer = CreateStreamWriter(append);
        }

        public TelvarenValidationLog(string path, bool append)
        {
            // A single fixed file with no credentials. With the limit at one, no index is added to
            // the name.
            _settings = new Settings(1, Path.GetDirectoryName(path), null, null, null, Path.GetFileName(path));
            _writer = CreateStreamWriter(append);
        }

        ~TelvarenValidationLog()
        {
            Dispose(false);
        }

        public bool Closed
        {
            // Null after a failed open, a failed write, Close or Dispose, and all of these make
            // every Write call a no-op.
            get { return _writer == null; }
        }

        public bool CreateFailure
        {
            get { return _createFailure; }
        }

        public bool WriteFailure
        {
            get { return _writeFailure; }
        }

        public void Write(string txt)
        {
            if (!Closed && !_isDisposed)
            {
                try
                {
                    _writer.Write(txt);
                }
                catch (Exception)
                {
                    _writeFailure = true;
                    // After a failed write the log closes itself, so the rest of a run is dropped
                    // instead of being written partly.
                    Close();
                }
            }
        }

        public void WriteLine(string txt)
        {
            if (!Closed && !_isDisposed)
            {
                try
                {
                    _writer.WriteLine(txt);
                }
                catch (Exception)
                {
                    _writeFailure = true;
                    Close();
                }
            }
        }

        public void WriteResultHeaders()
        {
            // Eight columns. The rows below line up their values under these headings.
            WriteLine(string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
                Properties.String.Sensor,
                Properties.String.Path,
                Properties.String.Action,
                Properties.String.Status,
                Properties.String.TagName,
                Properties.String.TagValue,
                Properties.String.Comment,
                Properties.String.Repair));
        }

        public void WriteSensorName(string sensorName, string skipReason, TelvarenValidationStatus status)
        {
            if (!string.IsNullOrEmpty(skipReason))
            {
                // A skipped sensor gets a single cell of text with the reason in parentheses, and
                // no status.
                WriteLine(string.Format("{0} ({1})", sensorName, skipReason));
                return;
            }

            // The two empty fields put the status in the fourth column, under the Status heading.
            WriteLine(string.Format("{0},,,{1}", sensorName, status.ToString()));
        }

        public void WriteResult(TelvarenValidationResult result)
        {
            // Folder actions are group headers and produce no row.
            if (result.Action is TelvarenValidationActionFolder)
                return;

            // keep only the part between the first and the last separator
            string path = result.Action.Path;
            // Keeps the text between the first and last backslash. For example,
            // "Root\Folder\Image.bmp" gives "Folder". With fewer than two separators, or two
            // adjacent ones, the path is unchanged.
            int firstSeparator = path.IndexOf('\\');
            int lastSeparator = path.LastIndexOf('\\');
            if (lastSeparator - firstSeparator > 1)
                path = path.Substring(firstSeparator + 1, lastSeparator - firstSeparator - 1);

            // Leading spaces and dashes are removed. When the test was repaired, the old action
            // text in the description is replaced by the new one.
            string description = result.Description.TrimStart(' ', '-');
            if (!string.IsNullOrEmpty(description) && result.ActionTextBeforeRepair != null && result.ActionTextAfterRepair != null)
                description = description.Replace(result.ActionTextBeforeRepair, result.ActionTextAfterRepair);

            string status = result.Status.ToString();
            string actualTag = result.RefAction is ITelvarenReferencedTagAction
                ? (result.RefAction as ITelvarenReferencedTagAction).SymbolicTag
                : string.Empty;
            string displayTag = TelvarenValidationTags.GetDisplayTag(actualTag);
            string tagValue = (result.DisplayableTestValue ?? string.Empty).ToString();
            // The comment is wrapped in quotes so commas inside it do not split the CSV row.
            string comment = result.RefAction == null ? string.Empty : "\"" + result.RefAction.Comment + "\"";
            string repair = string.Empty;

            // A repaired value takes priority over a repaired action text, so each row shows at
            // most one repair.
            if (result.DisplayableTestValueBeforeRepair != null)
            {
                repair = string.Concat(new object[] {
                    Properties.String.RepairValue, ": [",
                    result.DisplayableTestValueBeforeRepair, "] -> [",
                    result.DisplayableTestValue, "]" });
            }
            else if (result.ActionTextAfterRepair != null)
            {
                repair = string.Concat(new string[] {
                    Properties.String.RepairTest, ": [",
                    result.ActionTextBeforeRepair, "] -> [",
                    result.ActionTextAfterRepair, "]" });
            }

            // The leading comma leaves the Sensor column empty, so the row sits under its sensor's
            // line.
            WriteLine(string.Format(",{0},{1},{2},{3},{4},{5},{6}",
                path, description, status, displayTag, tagValue, comment, repair));
        }

        public void Close()
        {
            // Each resource is released and set to null, so Close can be called more than once.
            if (_writer != null)
            {
                _writer.Close();
                _writer = null;
            }

            if (_logFile != null)
            {
                _logFile.Dispose();
                _logFile = null;
            }

            if (_logFolder != null)
            {
                _logFolder.Dispose();
                _logFolder = null;
            }
        }

        /// <summary>
        /// Makes the next log that is created scan its folder again for the highest existing index.
        /// </summary>
        public static void ForgetCurrentFilename()
        {
            _currentFileIndex = -1;
            _currentFilename = string.Empty;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                Close();
                if (disposing)
                    GC.SuppressFinalize(this);

                _isDisposed = true;
            }
        }

        private StreamWriter CreateStreamWriter(bool append)
        {
            Stream stream = null;
            try
            {
                // A null folder is treated as an empty string, and the folder is created when it
                // is missing.
                _logFolder = new TelvarenMappedFolder(_settings.Folder ?? string.Empty,
                    new TelvarenUserCredentials(_settings.UserName, _settings.Password, _settings.Domain, -1));
                if (!_logFolder.Exists)
                    _logFolder.Create();

                _logFile = CreateLogFile(_logFolder, append);
                stream = _logFile.CreateStream(append ? TelvarenMappedFileMode.Append : TelvarenMappedFileMode.Create, TelvarenMappedFileAccess.Write);
                // Any exception here, including a null log file returned by CreateLogFile, ends up
                // in the catch below. That closes the stream and records CreateFailure instead of
                // throwing.
                return new StreamWriter(stream);
            }
            catch
            {
                if (stream != null)
                    stream.Close();

                _createFailure = true;
                return null;
            }
        }

        private TelvarenMappedFile CreateLogFile(TelvarenMappedFolder folder, bool append)
        {
            string fileName = _settings.BaseFileName ?? "TestRun";
            // A ".csv" ending is removed, ignoring case, so "Run.csv" and "Run" produce the same
            // file names.
            if (fileName.EndsWith(".csv", StringComparison.InvariantCultureIgnoreCase))
                fileName = fileName.Substring(0, fileName.Length - 4);

            int maxFiles = _settings.MaxNumberOfLogFiles;
            if (maxFiles != 1)
            {
                fileName = fileName + '_';
                // The base name is compared ignoring case, so a change in case alone does not
                // start a new scan.
                if (_currentFileIndex < 0 || string.Compare(_currentFilename, fileName, true) != 0)
                {
                    _currentFilename = fileName;
                    _currentFileIndex = DetermineFileIndex(folder, fileName);
                }

                if (append)
                {
                    // Appending when no numbered file exists yet returns no file, so the open
                    // fails and CreateFailure is set.
                    if (_currentFileIndex == 0)
                        return null;
                }
                else
                {
                    _currentFileIndex++;
                    // Rotation example with five files allowed: the last index was 7, so the new
                    // file is _0008. Index 3 is then deleted, leaving 4 to 8.
                    int oldestIndex = _currentFileIndex - maxFiles;
                    if (oldestIndex < _currentFileIndex)
                    {
                        using (TelvarenMappedFile oldFile = new TelvarenMappedFile(folder, fileName + oldestIndex.ToString("D4") + ".csv"))
                        {
                            if (oldFile.Exists)
                                oldFile.Delete();
                        }
                    }
                }

                // The index is zero-padded to four digits, as in "TestRun_0008.csv".
                fileName += _currentFileIndex.ToString("D4");
            }

            return new TelvarenMappedFile(folder, fileName + ".csv");
        }

        private int DetermineFileIndex(TelvarenMappedFolder folder, string baseFileName)
        {
            int maxIndex = 0;
            try
            {
                foreach (string file in folder.GetFiles(string.Empty, baseFileName + "*.csv"))
                {
                    // Takes the text after the last occurrence of the base name and drops the four
                    // characters of ".csv". For example, "TestRun_0012.csv" gives 12.
                    string suffix = file.Substring(file.LastIndexOf(baseFileName) + baseFileName.Length);
                    int index;
                    try
                    {
                        index = int.Parse(suffix.Substring(0, suffix.Length - 4));
                    }
                    catch
                    {
                        // A matching file with no number after the base name counts as index 1.
                        index = 1;
                    }

                    if (index > maxIndex)
                        maxIndex = index;
                }
            }
            catch (Exception)
            {
                // If the folder cannot be listed, numbering starts over from 0.
                maxIndex = 0;
            }

            return maxIndex;
        }
    }
}
