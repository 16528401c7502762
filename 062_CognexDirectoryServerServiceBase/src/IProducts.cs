/*
 * Declares the web-exposed contract for products: listing, lookup by id or by name query, batch
 * add-or-update, deletion by id and a change marker. Unlike device groups and privileges, it has
 * no root operation.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

[ServiceContract]
public interface IProducts
{
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/lastchange", ResponseFormat = WebMessageFormat.Json)]
    long GetLastChange();

    /// <summary>
    /// The whole batch arrives as one posted list; only the response format is set, so the request
    /// body follows the WCF default format.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate="", ResponseFormat=WebMessageFormat.Json)]
    void AddUpdateProducts(List<CognexProduct> products);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "DELETE", UriTemplate="{id}", ResponseFormat=WebMessageFormat.Json)]
    void DeleteProduct(string id);

    /// <summary>
    /// POST counterpart to the DELETE route, with the id from /delete/{id}.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "/delete/{id}", ResponseFormat = WebMessageFormat.Json)]
    void DeleteProductSL(string id);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate="{id}", ResponseFormat=WebMessageFormat.Json)]
    CognexProduct GetProductByID(string id);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "?name={name}", ResponseFormat = WebMessageFormat.Json)]
    CognexProduct GetProductByName(string name);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate="", ResponseFormat=WebMessageFormat.Json)]
    List<CognexProduct> GetProducts();
}
