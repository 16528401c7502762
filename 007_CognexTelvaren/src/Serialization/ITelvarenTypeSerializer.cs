/*
 * Decoder contract that pairs a numeric type id with a managed type, where Decode returns one
 * object read from a TelvarenBinaryDecoder.
 */
using System;

namespace Cognex.Telvaren.Serialization
{
   [System.CLSCompliant(false)]
   [System.Runtime.InteropServices.ComVisible(false)]
   public interface ITelvarenTypeSerializer
   {
      int TypeId { get; }
      Type ManagedType { get; }

      object Decode(TelvarenBinaryDecoder decoder);
   }
}
