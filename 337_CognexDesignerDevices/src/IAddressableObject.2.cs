/*
 * Declares value access on a connectable target: Read and Write each take one parameter, while
 * GroupRead and GroupWrite take arrays and return ReadWriteResult arrays.
 */
using Cognex.Designer.Core;
namespace Cognex.Designer.Devices
{
    public interface IAddressableObject : IApplicationComponent
    {
        object SyncObject { get; }
        bool IsConnected { get; }
        /// <summary>
        /// Returns a plain object, so callers must cast the value to the type they expect.
        /// </summary>
        object Read(ReadParameter readParameter);
        ReadWriteResult[] GroupRead(ReadParameter[] readParameters);
        ReadWriteResult[] GroupWrite(WriteParameter[] writeParameters);
        void Write(WriteParameter writeParameter);
    }
}
