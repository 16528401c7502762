using System;

namespace Iceberg.Utils.Log
{
    /// <summary>The installer's log (what <see cref="FileLogger"/> writes and its callers call).</summary>
    public interface IFileLogger
    {
        void Error(Exception exception);

        void Info(params string[] messages);

        void Error(params string[] messages);

        string CreateLogFilename(string operation, string installerPath);

        void LogPrerquisiteInstallationError(string productName, string prerequisiteName);
    }
}
