/*
 * Declares a read-only collection of network device attributes that can be enumerated and looked
 * up or tested by CogNamer attribute type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Cognex.Telvaren.Net;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// Provides CogNamer network device attributes.
    /// </summary>
    [CLSCompliant(false) ]
    public interface INetworkDeviceAttributeProvider : IEnumerable<TelvarenNetworkDeviceAttribute>
    {
        TelvarenNetworkDeviceAttribute this[TelvarenCogNamerAttributeType type] { get; }
        /// <summary>
        /// Lets callers check for a type before using the indexer.
        /// </summary>
        bool Contains(TelvarenCogNamerAttributeType type);
        int Count { get; }
    }
}
