namespace Cognex.Diagnostics.Logging
{
    /// <summary>
    /// Creates the loggers that <see cref="LogManager"/> hands out.
    /// </summary>
    public interface ILogFactory
    {
        ILogger GetLogger(string name);
    }
}
