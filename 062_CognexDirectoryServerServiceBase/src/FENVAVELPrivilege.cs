namespace Cognex.DirectoryServer.ServiceBase.Internal;

/// <summary>
/// A node of the privilege tree that a client checks an authorized user against: the name the
/// server lists in AuthorizedUser.Privileges, and the parent privilege whose grant covers it.
/// </summary>
public class FENVAVELPrivilege
{
    public string Name { get; set; }

    public FENVAVELPrivilege Parent { get; set; }
}
