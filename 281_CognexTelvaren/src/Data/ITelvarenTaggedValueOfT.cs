namespace Cognex.Telvaren.Data
{
    /// <summary>
    /// A tagged value whose value has the type T.
    /// </summary>
    public interface ITelvarenTaggedValue<T> : ITelvarenTaggedValue, ITelvarenDynamicValue<T>
    {
    }

    /// <summary>
    /// The metadata of a tagged value whose value has the type T.
    /// </summary>
    public interface ITelvarenTaggedValueMetadata<T> : ITelvarenTaggedValueMetadata, ITelvarenTaggedValue<T>
    {
    }
}
