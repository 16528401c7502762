using System.Runtime.Serialization;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

// The service's configuration records. The clients in this project only fetch them from the
// server and hand them back (IRoot, IServiceConfigurator, ISecurity); no caller reads a field,
// so the contracts carry none here.

/// <summary>Data contract of the control service's configuration.</summary>
[DataContract]
public class ControlServiceConfig
{
}

/// <summary>Data contract of the LDAP connection the service uses.</summary>
[DataContract]
public class LDAPConnectionConfig
{
}

/// <summary>Data contract of the site's password policy.</summary>
[DataContract]
public class CognexPasswordPolicy
{
}

/// <summary>Data contract of the information the service gives about itself.</summary>
[DataContract]
public class ServerInformation
{
}
