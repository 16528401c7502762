namespace Cognex.Designer.Profiler.Models.Communications
{
    public enum FFPProtocolType
    {
        None = 0
    }
}
