/*
 * Contract for objects that write themselves out through a TelvarenBinaryEncoder.
 */
using System;

namespace Cognex.Telvaren.Serialization
{
   [System.CLSCompliant(false)]
   public interface ITelvarenBinaryEncodable
   {
      void Encode(TelvarenBinaryEncoder encoder);
   }
}
