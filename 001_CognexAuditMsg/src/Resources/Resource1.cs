using System.Drawing;
using System.Resources;

namespace Cognex.AuditMsg.Demo.Resources
{
    /// <summary>
    /// The demo's status icons, read from Resource1.resx.
    /// </summary>
    internal static class Resource1
    {
        private static readonly ResourceManager resourceMan = new ResourceManager("Cognex.AuditMsg.Demo.Resources.Resource1", typeof(Resource1).Assembly);

        internal static Icon AuditMsgServerStarted
        {
            get { return (Icon)resourceMan.GetObject("AuditMsgServerStarted"); }
        }

        internal static Icon AuditMsgServerStopped
        {
            get { return (Icon)resourceMan.GetObject("AuditMsgServerStopped"); }
        }
    }
}
