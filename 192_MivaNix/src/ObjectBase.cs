using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
    /// <summary>
    /// Base class for the classes that hold a native object but are not shared or watched for
    /// changes (utilities, the serializer).
    /// </summary>
    public abstract class ObjectBase : IObject
    {
        /// <summary> The handle of the native object; null once it is disposed. </summary>
        public abstract IInteropHandle Handle { get; }
    }
}
