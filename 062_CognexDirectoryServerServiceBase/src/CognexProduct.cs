using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

/// <summary>
/// Data contract for a product that registers with the directory service: its releases, the
/// privileges it defines, the features it supports and its image (PNG bytes).
/// </summary>
[DataContract]
public class CognexProduct
{
    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string CognexUID { get; set; }

    [DataMember]
    public List<string> SupportedFeatures { get; set; }

    [DataMember]
    public byte[] ProductImage { get; set; }

    [DataMember]
    public List<CognexProductRelease> Releases { get; set; }

    [DataMember]
    public List<CognexPrivilege> Privileges { get; set; }

    public CognexProduct()
    {
        Releases = new List<CognexProductRelease>();
    }
}

/// <summary>
/// Data contract for one release of a product.
/// </summary>
[DataContract]
public class CognexProductRelease
{
    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string CognexUID { get; set; }

    [DataMember]
    public DateTime ProductDate { get; set; }

    [DataMember]
    public string ProductVersion { get; set; }
}
