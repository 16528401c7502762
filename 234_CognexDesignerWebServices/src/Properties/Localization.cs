// The log texts of part 234's web-socket server (CogSocketServer names them; the part holds no resource file).
namespace Cognex.Designer.WebServices.Properties
{
    internal static class Localization
    {
        /// <summary>Logged when the server listens; {0} is its port.</summary>
        public static string CogSocketServer_WakeUp => "The web socket server listens on port {0}.";
    }
}
