namespace Cognex.VisionPro.Display
{
    /// <summary>The render engine a display draws with.</summary>
    public enum CogRenderEngineConstants
    {
        CogGDIRenderEngine = 0,
        CogRenderEngine = 1
    }
}
