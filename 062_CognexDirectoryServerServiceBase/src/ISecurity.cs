/*
 * Declares the web-exposed security contract: a change marker, a password policy read and write,
 * and upload of site CA data. Responses are JSON, and failures may come as WebFault.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

[ServiceContract]
public interface ISecurity
{
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/lastchange", ResponseFormat = WebMessageFormat.Json)]
    long GetLastChange();

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/passwordPolicy", ResponseFormat=WebMessageFormat.Json)]
    CognexPasswordPolicy GetPasswordPolicy();

    /// <summary>
    /// Shares the /passwordPolicy path with the getter; the HTTP method selects between them.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "/passwordPolicy", ResponseFormat = WebMessageFormat.Json)]
    void SetPasswordPolicy(CognexPasswordPolicy passwordPolicy);

    /// <summary>
    /// The CA data is posted as a single string body.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "/siteCA", ResponseFormat = WebMessageFormat.Json)]
    void SetCA(string data);
}
