namespace Cognex.Features
{
    /// <summary>
    /// The value type of a configuration switch that carries no value: only its IsEnabled counts.
    /// </summary>
    public struct None
    {
    }
}
