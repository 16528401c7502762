namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>Window messages the controls of this part handle (Win32 values).</summary>
    internal enum Msgs
    {
        TCM_ADJUSTRECT = 0x1328
    }
}
