namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// Provides the languages supported by the devices.
    /// </summary>
    public enum CognexLanguage
    {
        English = 0,
        French = 1,
        Japanese = 2,
        German = 3,
        Spanish = 4,
        Italian = 5,
        /// <summary>
        /// JapaneseSJIS2 is a value of its own, separate from Japanese = 2.
        /// </summary>
        JapaneseSJIS2 = 6,
        SimplifiedChinese = 7,
        TraditionalChinese = 8,
        Korean = 9,
    }
}
