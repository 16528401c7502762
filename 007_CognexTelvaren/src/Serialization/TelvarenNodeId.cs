namespace Cognex.Telvaren.Serialization
{
    /// <summary>
    /// The identifier of a serialization schema: a number or a name in namespace 1. Two node ids
    /// are equal when their kind and value are, so they can key a dictionary of schemas.
    /// </summary>
    public sealed class TelvarenNodeId : ITelvarenNodeId
    {
        private readonly TelvarenNodeIdentifierType _identifierType;
        private readonly int _numericValue;
        private readonly string _stringValue;

        private TelvarenNodeId(TelvarenNodeIdentifierType identifierType, int numericValue, string stringValue)
        {
            _identifierType = identifierType;
            _numericValue = numericValue;
            _stringValue = stringValue;
        }

        public static TelvarenNodeId CreateNew(int value)
        {
            return new TelvarenNodeId(TelvarenNodeIdentifierType.Numeric, value, null);
        }

        public static TelvarenNodeId CreateNew(string value)
        {
            return new TelvarenNodeId(TelvarenNodeIdentifierType.String, 0, value);
        }

        public int NamespaceIndex
        {
            get { return 1; }
        }

        public string NamespaceUri
        {
            get { return null; }
        }

        public TelvarenNodeIdentifierType IdentifierType
        {
            get { return _identifierType; }
        }

        public int NumericValue
        {
            get { return _numericValue; }
        }

        public string StringValue
        {
            get { return _stringValue; }
        }

        public override bool Equals(object obj)
        {
            ITelvarenNodeId other = obj as ITelvarenNodeId;
            return other != null && other.IdentifierType == _identifierType && other.NumericValue == _numericValue
                && other.StringValue == _stringValue;
        }

        public override int GetHashCode()
        {
            return _identifierType == TelvarenNodeIdentifierType.String ? (_stringValue ?? "").GetHashCode() : _numericValue;
        }

        public override string ToString()
        {
            return _identifierType == TelvarenNodeIdentifierType.String ? "ns=1;s=" + _stringValue : "ns=1;i=" + _numericValue;
        }
    }
}
