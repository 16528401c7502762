/*
 * Records password lifecycle times and a reset flag for a user as a serializable data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    [DataContract]
    public class UserPasswordState
    {
        [DataMember]
        public DateTime ChangedTime { get; set; }

        [DataMember]
        public DateTime LockedTime { get; set; }

        [DataMember]
        public DateTime ExpirationWarnedTime { get; set; }

        /// <summary>
        /// No constructor creates this list, so it stays null until it is assigned or deserialized.
        /// </summary>
        [DataMember]
        public List<DateTime> FailureTime { get; set; }

        [DataMember]
        public DateTime GraceUseTime { get; set; }

        [DataMember]
        public bool Reset { get; set; }
    }
}
