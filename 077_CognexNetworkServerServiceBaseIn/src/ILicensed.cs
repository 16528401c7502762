/*
 * Declares a WCF contract with two JSON GET operations that return license flags, each declaring a
 * WebFault.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    [ServiceContract]
    public interface ILicensed
    {
        /// <summary>
        /// The empty template maps this check to the service's base address itself.
        /// </summary>
        [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        bool IsLicensed();

        /// <summary>
        /// Served at the base address plus "/ra".
        /// </summary>
        [WebGet(UriTemplate = "/ra", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        bool IsRALicensed();
    }
}
