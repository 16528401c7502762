using System;
using System.AddIn.Contract;

namespace Cognex.Explorer.ProcHost
{
    /// <summary>
    /// Hands a hosted document's window contract to the parent process: it forwards every call to the contract it
    /// wraps, and as a remoted object its lease never ends, so the parent keeps its proxy for the host's whole life.
    /// </summary>
    public class NativeHandleContractInsulator : MarshalByRefObject, INativeHandleContract
    {
        private readonly INativeHandleContract contract;

        public NativeHandleContractInsulator(INativeHandleContract contract)
        {
            this.contract = contract;
        }

        public IntPtr GetHandle()
        {
            return contract.GetHandle();
        }

        public IContract QueryContract(string contractIdentifier)
        {
            return contract.QueryContract(contractIdentifier);
        }

        public int GetRemoteHashCode()
        {
            return contract.GetRemoteHashCode();
        }

        public bool RemoteEquals(IContract otherContract)
        {
            return contract.RemoteEquals(otherContract);
        }

        public string RemoteToString()
        {
            return contract.RemoteToString();
        }

        public int AcquireLifetimeToken()
        {
            return contract.AcquireLifetimeToken();
        }

        public void RevokeLifetimeToken(int token)
        {
            contract.RevokeLifetimeToken(token);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
