namespace Cognex.Explorer.XProcess
{
    using Cognex.Explorer.Adapters;
    using Cognex.Explorer.XProc;

    /// <summary>
    /// Pairs a device adapter with its cross-process endpoint; both fields are read-only and set
    /// once by the constructor.
    /// </summary>
    internal class XProcAdapterService : IXProcAdapterService
    {
        private readonly IAdapter info;

        private readonly IXProcService endPoint;

        public XProcAdapterService(IXProcService endPoint, IAdapter info)
        {
            this.endPoint = endPoint;
            this.info = info;
        }

        public IAdapter Info => this.info;

        public IXProcService EndPoint => this.endPoint;
    }
}
