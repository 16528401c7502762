/*
 * Declares a WCF REST contract for security settings. It reads the last change time and the
 * password policy over GET and writes the policy and a site CA over POST, answers in JSON and
 * reports failures as WebFault.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling;

using Cognex.DirectoryServer.ServiceBase.Internal;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
	[ServiceContract]
    public interface ISecurity
    {
		[WebGet(UriTemplate = "/lastchange", ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		[FaultContract(typeof(WebFault))]
		long GetLastChange();

		[WebGet(UriTemplate = "/passwordPolicy", ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		[FaultContract(typeof(WebFault))]
		CognexPasswordPolicy GetPasswordPolicy();

		/// <summary>
		/// This shares the /passwordPolicy template with the GET above, and the two are told apart
		/// only by HTTP method.
		/// </summary>
		[WebInvoke(Method = "POST", UriTemplate = "/passwordPolicy", ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		[FaultContract(typeof(WebFault))]
		void SetPasswordPolicy(CognexPasswordPolicy passwordPolicy);

        [WebInvoke(Method = "POST", UriTemplate = "/siteCA", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void SetCA(string data);
    }
}
