/*
 * Typed clone contract: Clone returns a T rather than an object.
 */
using System;

namespace Cognex.NetworkServer.ServiceBase.Internal.Interfaces
{
  public interface ICloneable<T>
  {
    T Clone();
  }
}
