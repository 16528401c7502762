namespace MivaNix.LineMax
{
    /// <summary>
    /// This enumeration is used describe the polarity of a line found by the LineMax locator,
    /// or the polarity of the desired line. The polarity refers to the direction of the normal
    /// of a line. For example, a line with DarkToLight polarity will have a normal
    /// pointing from dark to light.
    /// </summary>
    public enum LineMaxPolarityConstants
    {
        /// <summary>No polarity asked (what the SmartLine edit shows without a tool).</summary>
        DontCare = 0x00000000,
        DarkToLight = 0x00000001,
        LightToDark = 0x00000002,
        /// <summary>
        /// Either equals DarkToLight | LightToDark (1 | 2 = 3); Mixed (4) is no combination.
        /// </summary>
        Either = 0x00000003,
        Mixed = 0x00000004
    }
}
