using System.IO;

namespace Cognex.AuditMsg
{
    /// <summary>
    /// Appends received audit messages to a log file, one message a line.
    /// </summary>
    public class DumpMsgToFile
    {
        private FileInfo _file;
        private StreamWriter _writer;

        public DumpMsgToFile(FileInfo file)
        {
            _file = file;
        }

        public void Start()
        {
            if (_writer == null)
            {
                FileHelper.Create(_file);
                _writer = File.AppendText(_file.FullName);
            }
        }

        public void ProcessMsg(string auditMessageXml)
        {
            _writer.WriteLine(auditMessageXml);
        }

        public void Stop()
        {
            if (_writer != null)
            {
                _writer.Close();
                _writer = null;
            }
        }
    }
}
