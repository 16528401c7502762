using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling;

using Cognex.DirectoryServer.ServiceBase.Internal;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    /// <summary>
    /// Products have no POST-based delete route for clients that cannot send DELETE, unlike device
    /// groups, privileges and local users.
    /// </summary>
    [ServiceContract]
    public interface IProducts
    {
        /// <summary>
        /// Get the last change time
        /// </summary>
        /// <returns>The time of the last change in UTC</returns>
        [WebGet(UriTemplate = "/lastchange", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        long GetLastChange();

        /// <summary>
        /// Add or update products
        /// </summary>
        /// <param name="products"></param>
        [WebInvoke(Method = "POST", UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void AddUpdateProducts(List<CognexProduct> products);

        /// <summary>
        /// Delete a registered product
        /// </summary>
        /// <param name="id">Id of the product to delete</param>
        [WebInvoke(Method = "DELETE", UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void DeleteProduct(string id);

        /// <summary>
        /// Get a registered product by id
        /// </summary>
        /// <param name="id">Id of the product</param>
        /// <returns>The product</returns>
        [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        CognexProduct GetProductByID(string id);

        /// <summary>
        /// Get a registered product by name
        /// </summary>
        /// <param name="name">Name of the product</param>
        /// <returns>The product</returns>
        [WebGet(UriTemplate = "?name={name}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        CognexProduct GetProductByName(string name);

        /// <summary>
        /// Get all registered products
        /// </summary>
        /// <returns>List of all products</returns>
        [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        List<CognexProduct> GetProducts();
    }
}
