namespace Cognex.VisionPro.GenTL.Implementation.Internal
{
    using Cognex.VisionPro.Implementation;

    public partial class CogFrameGrabberGenTL: CogObjectBase
    {
    }
}
