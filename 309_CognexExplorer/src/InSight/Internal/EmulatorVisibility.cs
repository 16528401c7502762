namespace Cognex.Explorer.InSight.Internal
{
    /// <summary>
    /// Emulator visibility enumeration.
    /// </summary>
    public enum EmulatorVisibility
    {
        /// <summary>
        /// Not visible.
        /// </summary>
        NotVisible = 0,

        /// <summary>
        /// Visible.
        /// </summary>
        Visible = 1,

        /// <summary>
        /// Debug Visibility.
        /// </summary>
        DebugVisibility = 2
    }
}
