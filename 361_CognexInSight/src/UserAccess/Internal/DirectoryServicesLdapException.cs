/*
 * Wraps the directory-services LdapException so that ILdapException exposes its error code and
 * server message through explicit interface members.
 */
using System.DirectoryServices.Protocols;

namespace Cognex.InSight.UserAccess.Internal
{
	internal class DirectoryServicesLdapException : LdapException, ILdapException
	{
		int ILdapException.ErrorCode
		{
			get { return this.ErrorCode; }
		}

		string ILdapException.ServerErrorMessage
		{
			get { return this.ServerErrorMessage; }
		}
	}
}
