namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// The in-use counter of the UI library: the same flag as part 209's CogInUseFlag (StartUsing, InUse).
    /// </summary>
    public class InUseFlag : Cognex.VisionPro.CogInUseFlag
    {
    }
}
