namespace Cognex.CogNamerProvider.Common
{
    /// <summary>
    /// Request of restart system action.
    /// </summary>
    public class RestartSystemRequest : NetworkRequestBase
    {
    }
}
