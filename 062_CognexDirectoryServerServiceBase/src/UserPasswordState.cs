/*
 * Serializable record of password timing state: change, lock, expiration-warning and grace-use
 * times, a list of failure times, and a reset flag. It holds no logic, and FailureTime starts
 * null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

[DataContract]
public class UserPasswordState
{
    [DataMember]
    public DateTime ChangedTime { get; set; }

    [DataMember]
    public DateTime LockedTime { get; set; }

    [DataMember]
    public DateTime ExpirationWarnedTime { get; set; }

    [DataMember]
    public List<DateTime> FailureTime { get; set; }

    [DataMember]
    public DateTime GraceUseTime { get; set; }

    [DataMember]
    public bool Reset { get; set; }

}
