namespace Cognex.VisionPro.GenTL
{
    using Cognex.VisionPro.Implementation;

    public partial class CogFrameGrabberGenTLs: CogObjectBase
    {
    }
}
