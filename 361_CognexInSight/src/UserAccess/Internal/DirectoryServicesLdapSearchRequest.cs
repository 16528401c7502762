/*
 * Wraps a System.DirectoryServices.Protocols SearchRequest, built once from base DN, filter, scope
 * and attribute names, behind ISearchRequest. SizeLimit and added controls pass straight through
 * to it. The SearchRequest property hands out the wrapped object, typed as object, for the code
 * that sends it.
 */
using System.DirectoryServices.Protocols;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security;
using System.Security.Principal;

namespace Cognex.InSight.UserAccess.Internal
{
  internal class DirectoryServicesLdapSearchRequest : ISearchRequest
  {
    private readonly SearchRequest _searchRequest;
    public DirectoryServicesLdapSearchRequest(string distinguishedName, string filter, SearchScope scope, string[] attributes)
    {
      _searchRequest = new SearchRequest(distinguishedName, filter, scope, attributes);
    }

    public int SizeLimit
    {
      get
      {
        return _searchRequest.SizeLimit;
      }
      set
      {
        _searchRequest.SizeLimit = value;
      }
    }

    public object SearchRequest
    {
      get { return _searchRequest; }
    }

    /// <summary>
    /// Returns the index DirectoryControlCollection.Add assigns to the control.
    /// </summary>
    public int AddControl(DirectoryControl control)
    {
      return _searchRequest.Controls.Add(control);
    }
  }
}
