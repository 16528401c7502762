namespace Cognex.Telvaren.Serialization
{
    /// <summary>
    /// Writes the values of one serialized object; an ITelvarenReader reads them back in order.
    /// </summary>
    public interface ITelvarenWriter
    {
        void WriteInt32(int value);
        void WriteString(string value);
        void WriteObject(object value);
        ITelvarenByteStringWriter WriteByteString(int length);
    }
}
