namespace Iceberg.Utils
{
    /// <summary>The installer process's exit codes (0 success, as processes report it; 1 any failure).</summary>
    public enum ExitCode
    {
        Success = 0,
        Error = 1
    }
}
