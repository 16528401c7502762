namespace Cognex.Designer.Core
{
    /// <summary>
    /// Names of start-up values that <see cref="IStartupInfo"/> holds, as the C# script service (part 266) asks for
    /// them; no part held the class. The names follow the designer's start (part 189: "-project", "-lcid").
    /// </summary>
    public static class StartupInfoProperty
    {
        // value not in the sources
        public const string AppDesigner = "-appdesigner";
    }
}
