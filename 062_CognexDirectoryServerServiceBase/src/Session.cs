namespace Cognex.DirectoryServer.ServiceBase.Internal;

/// <summary>
/// The credentials of this process's session with the directory service. ClientMessageInspector
/// sends them as basic authentication with every request, and asks the server for
/// FENVAVELException replies when UseFENVAVELException is set.
/// </summary>
public static class Session
{
    public static string UserName { get; set; }

    public static string Password { get; set; }

    public static bool UseFENVAVELException { get; set; }
}
