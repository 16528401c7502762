namespace Cognex.Telvaren.Intellect
{
    /// <summary>
    /// The sensor library's display strings. Only the entries that the code reads.
    /// </summary>
    internal static class Strings
    {
        internal static string OBVODEXEmlulator { get { return "OBVODEX Emulator"; } }
    }
}
