/*
 * Exposes two read-only licensing checks as GET operations returning JSON booleans: one on the
 * base address and one under /ra.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

[ServiceContract]
public interface ILicensed
{
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
    bool IsLicensed();

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/ra", ResponseFormat = WebMessageFormat.Json)]
    bool IsRALicensed();
}
