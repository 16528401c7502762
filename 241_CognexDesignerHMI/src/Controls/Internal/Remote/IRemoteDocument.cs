/*
 * Exposes a document as a native handle contract and accepts resize requests.
 */
using System.AddIn.Contract;

namespace Cognex.Designer.HMI.Controls.Internal.Remote
{
    internal interface IRemoteDocument
    {
        INativeHandleContract GetDocument();
        void Resize(double width, double height);
    }
}
