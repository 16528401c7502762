namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>Simple mechanism for indirectly providing only upon explict request.</summary>
    /// <typeparam name="T">The exclusively-provided type.</typeparam>
    public interface IOnlyProvider<T>
    {
        /// <summary>The sole provided target.</summary>
        T Only
        {
            // Read-only. The interface gives callers no way to set or replace the provided value.
            get;
        }
    }
}
